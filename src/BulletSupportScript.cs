/*
 * Spawns one support object, picked by the current bullet grade, as a child of this object while
 * the game runs or is paused, and destroys it in any other state. bSet and the supportObj
 * reference together stop a new copy from spawning every frame.
 */
using UnityEngine;

public class BulletSupportScript : MonoBehaviour {
	public GameObject[] supportPrefabs;

	private GameObject supportObj;
	private bool bSet = false;

	void Start() {
		bSet = false;
	}
	
	void Update () {
		if(GameManager.Instance.currState == GameManager.gameState.GAME || GameManager.Instance.currState == GameManager.gameState.PAUSE)
		{
			if(bSet == false && supportObj == null)
			{
				// Any grade not matched below uses prefab 0, and EGG picks index 5, so
				// supportPrefabs must hold at least six entries.
				int idx = 0;
				if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.BULLET2)
				{
					idx = 1;
				}
				else if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.BULLET3)
				{
					idx = 2;
				}
				else if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.FRUIT)
				{
					idx = 3;
				}
				else if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.TOOL)
				{
					idx = 4;
				}
				else if(GameManager.Instance.currBulletGrade == GameManager.bulletGrade.EGG)
				{
					idx = 5;
				}

				supportObj = Instantiate(supportPrefabs[idx], transform.position, supportPrefabs[idx].transform.rotation) as GameObject;
				supportObj.transform.parent = transform;

				bSet = true;
			}
		}
		else
		{
			bSet = false;
			if(supportObj != null)
			{
				Destroy(supportObj.gameObject);
			}
		}
	}
}
