/*
 * Spawns one-off effect prefabs at a world position, picked by the EFFECT enum, through a scene
 * singleton that finds or creates itself.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour {
	#region Singleton

	private static EffectManager _instance;

	public static EffectManager Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(EffectManager)) as EffectManager;
					
				if(_instance == null)
					_instance = new GameObject("effectManager").AddComponent<EffectManager>();
			}

			return _instance;
		}
	}

	public void OnApplicationQuit() {
		_instance = null;
	}
	#endregion

	public enum EFFECT{HIT, BOMB, SHEEP_TOUCH, DOG_DUST, MISS, SHEEP_PLUS, EGG_HIT};
	
	private const int EFFECT_MAX = 7;
	
	/// <summary>
	/// Indexed by the EFFECT enum's integer value, so the prefab order must match the seven enum
	/// entries. ShowEffect keeps each prefab's rotation and sets its scale to 1.
	/// </summary>
	public GameObject[] effectPrefabs = new GameObject[EFFECT_MAX];

	public void ShowEffect(EFFECT _item, Vector3 _position)
	{
		GameObject effect = Instantiate(effectPrefabs[(int)_item], _position, effectPrefabs[(int)_item].transform.rotation) as GameObject;
		effect.transform.localScale = new Vector3(1, 1, 1);
	}
}
