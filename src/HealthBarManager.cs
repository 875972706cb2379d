/*
 * Shows an enemy's health bar as a GUITexture. Setting bHit makes the bar appear at alpha 128 and
 * fade for two seconds before it is hidden. Every frame the width is recomputed from currHealth
 * over maxHealth, and the bar destroys itself once enemyObj is null.
 */
using UnityEngine;

public class HealthBarManager : MonoBehaviour {
	public GameObject enemyObj;
	
	
	
	public float currHealth;
	public float maxHealth;
	public int healthBarWidth;
	
	/// <summary>
	/// Update reads this flag and clears it in the same frame, so each hit restarts the two-second
	/// display.
	/// </summary>
	public bool bHit=false;
	private bool bShowHpBar=false;
	
	private float hitStartTime = 0f;
	
	private Color32 barColor ;
	

	// Use this for initialization
	void Start () {
		bHit=false;
		bShowHpBar=false;
		hitStartTime=0;
		barColor = gameObject.GetComponent<GUITexture>().color;
		SetHPBarAlphaValue (0);
	
	}
	
	// Update is called once per frame
	void Update () {
		if(bHit){
			hitStartTime=Time.time;//get hit time
			SetHPBarAlphaValue(128);
			bShowHpBar=true;
			bHit=false;
		}
		if(bShowHpBar){
			float tempTime=Time.time;
			if(tempTime-hitStartTime>2.0f){
				SetHPBarAlphaValue(0);
				bShowHpBar=false;
			}
			else{
				if(barColor.a>0){
					// Alpha drops by one per frame from 128, so at 60 fps it has only reached
					// about 8 when the two-second cutoff hides the bar.
					barColor.a-=1;
				}
				SetHPBarAlphaValue (barColor.a);
			}
			//disappear
		}
		float ratio = (currHealth/maxHealth);
		if(ratio<0f){
			ratio=0;
		}
		// Full health gives 38 pixels and half health gives 19. Negative health is clamped to zero
		// width.
		healthBarWidth=(int)(ratio*38.0f);
        guiTexture.pixelInset = new Rect (10,10,healthBarWidth,8);

        if (enemyObj == null) {
			
			Destroy(this.gameObject);
		}
	}
	
	/// <summary>
	/// Applies the alpha to this GUITexture and to the GUITexture on the first child, so both must
	/// exist.
	/// </summary>
	private void SetHPBarAlphaValue(byte _alpha){
		barColor.a=_alpha;
		gameObject.GetComponent<GUITexture>().color = barColor;
		gameObject.transform.GetChild(0).GetComponent<GUITexture>().color = barColor;
	}
}
