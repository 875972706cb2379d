using UnityEngine;

/// <summary>
/// The slingshot. In a round with no popup, a press and a release of the mouse shoots against the
/// pull: pulling down shoots forward (+z). Each shot uses one of the chosen bullet option.
/// </summary>
public class peegmoController : MonoBehaviour
{
	private static peegmoController _instance;

	public static peegmoController Instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = FindObjectOfType( typeof( peegmoController ) ) as peegmoController;

				if( _instance == null )
				{
					_instance = new GameObject( "peegmo" ).AddComponent< peegmoController >();
				}
			}
			return _instance;
		}
	}

	public bool bBiggerItemMode;

	public GameObject[] bulletPrefabs;		// one per bulletGrade
	public Vector3 shootOffset;				// where a shot starts, from the slingshot
	public float bulletSpeed;
	public float minPullLength;				// a shorter pull is no shot
	public float shotAngle;					// between the three shots of SHOT
	public float bombRangeRate;				// how far a bomb flies for each pixel of pull

	private Vector3 m_pressPosition;
	private bool m_bPressed;

	void Update()
	{
		GameManager gameManager = GameManager.Instance;

		if( gameManager.currState != GameManager.gameState.GAME || gameManager.bPopup )
		{
			m_bPressed = false;
			return;
		}

		if( Input.GetMouseButtonDown( 0 ) )
		{
			m_pressPosition = Input.mousePosition;
			m_bPressed = true;
		}
		else if( Input.GetMouseButtonUp( 0 ) && m_bPressed )
		{
			m_bPressed = false;
			Shoot( Input.mousePosition - m_pressPosition );
		}
	}

	void Shoot( Vector3 _pull )
	{
		GameManager gameManager = GameManager.Instance;
		int option = (int)gameManager.currBulletOption;

		if( _pull.magnitude < minPullLength || _pull.y >= 0f || gameManager.bulletCounts[option] <= 0 )
		{
			return;
		}

		gameManager.bulletCounts[option]--;

		Vector3 dir = new Vector3( -_pull.x, 0f, -_pull.y ).normalized;

		if( gameManager.currBulletOption == GameManager.bulletOption.SHOT )
		{
			// 세 발이 부채꼴로 나가고, 서로를 알고 있다.
			BulletManager[] shots = new BulletManager[3];
			for( int i = 0; i < 3; i++ )
			{
				shots[i] = CreateBullet( Quaternion.AngleAxis( ( i - 1 ) * shotAngle, Vector3.up ) * dir, _pull );
			}
			for( int i = 0; i < 3; i++ )
			{
				shots[i].shotBullet_1 = shots[( i + 1 ) % 3].gameObject;
				shots[i].shotBullet_2 = shots[( i + 2 ) % 3].gameObject;
			}
		}
		else
		{
			CreateBullet( dir, _pull );
		}

		SoundManager.Instance.PlayEffectSound( SoundManager.EFFECTLIST.SHOOT, 1f, 1f );
	}

	BulletManager CreateBullet( Vector3 _dir, Vector3 _pull )
	{
		GameManager gameManager = GameManager.Instance;
		GameObject prefab = bulletPrefabs[(int)gameManager.currBulletGrade];
		Vector3 startPos = transform.position + shootOffset;

		GameObject bulletObj = Instantiate( prefab, startPos, prefab.transform.rotation ) as GameObject;
		BulletManager bullet = bulletObj.GetComponent<BulletManager>();
		bullet.shootDir = _dir;
		bullet.bBiggerItemMode = bBiggerItemMode;

		// Fruit and tool hold several models; one of them is shown for this shot.
		if( gameManager.currBulletGrade == GameManager.bulletGrade.FRUIT || gameManager.currBulletGrade == GameManager.bulletGrade.TOOL )
		{
			bullet.randomShootIndex = Random.Range( 0, bulletObj.transform.childCount );
			for( int i = 0; i < bulletObj.transform.childCount; i++ )
			{
				bulletObj.transform.GetChild( i ).gameObject.SetActive( i == bullet.randomShootIndex );
			}
		}

		if( gameManager.currBulletOption == GameManager.bulletOption.BOMB )
		{
			bullet.bombTargetPos = startPos + _dir * ( _pull.magnitude * bombRangeRate );
		}

		bulletObj.rigidbody.velocity = _dir * bulletSpeed;
		return bullet;
	}
}
