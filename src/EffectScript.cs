/*
 * Keeps an effect on a moving bullet: it faces away from the bullet's flat shot direction, spins
 * slowly about that direction each frame, and destroys itself once the bullet is gone.
 */
using UnityEngine;

public class EffectScript : MonoBehaviour {
	public GameObject bulletObj;
	
	private Quaternion rot;
	private Vector3 dir;
	
	// Use this for initialization
	void Start () {
		dir = bulletObj.transform.GetComponent<BulletManager>().shootDir;
		dir.y = 0.0f;
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(-dir), 100.0f);
	}
	
	// Update is called once per frame
	void Update () {
		if(bulletObj != null)
		{
			transform.position = bulletObj.transform.position;
			transform.RotateAroundLocal(dir, -0.3f);
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
