// Stand-in for the NGUI user-interface library (not served by any registry): the widgets, the
// tap handlers and the tweens that the scripts use, with no drawing behind them.
using System.Collections.Generic;
using UnityEngine;

public class UIFont : Object { }

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = "";
	public UIFont font;
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UISlicedSprite : UISprite { }

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1f;
}

/// <summary>A tap toggles it; the check sprite shows while it is checked.</summary>
public class UICheckbox : MonoBehaviour
{
	public UISprite checkSprite;
	bool mChecked;

	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			// Setting the value here only stores it and shows or hides the sprite, unlike NGUI,
			// whose checkbox also fades the sprite and notifies its listeners.
			mChecked = value;
			if (checkSprite != null)
				checkSprite.alpha = value ? 1f : 0f;
		}
	}

	void OnClick() { isChecked = !isChecked; }
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}
}

public class UIButton : MonoBehaviour
{
	/// <summary>
	/// This stub only holds the target, unlike NGUI, whose button also tints it on hover and press.
	/// </summary>
	public GameObject tweenTarget;
}

/// <summary>On a tap, sends functionName to the target with the tapped object.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	/// <summary>
	/// With no target this stub throws, unlike NGUI, which sends the message to its own object when
	/// no target is set.
	/// </summary>
	void OnClick() { target.SendMessage(functionName, gameObject); }
}

/// <summary>On a tap, shows or hides the target.</summary>
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick() { NGUITools.SetActive(target, state); }
}

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 100f;

	/// <summary>Lays the children out in one column, a cell apart.</summary>
	public void Reposition()
	{
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).localPosition = new Vector3(0f, -i * cellHeight, 0f);
	}
}

public class UIDraggablePanel : MonoBehaviour
{
	/// <summary>
	/// An empty body here, unlike NGUI, which moves the panel's content back to its starting edge.
	/// </summary>
	public void ResetPosition() { }
}

public class UILocalize : MonoBehaviour
{
	public string key;

	void OnEnable()
	{
		UILabel label = GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(key))
			label.text = Localization.instance.Get(key);
	}
}

/// <summary>Key = value lines from Resources/ for the current language, else English.txt.</summary>
public class Localization
{
	static Localization s_instance;
	string mLanguage;
	Dictionary<string, string> mValues = new Dictionary<string, string>();

	public static Localization instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new Localization();
				s_instance.currentLanguage = "English";
			}
			return s_instance;
		}
	}

	public string currentLanguage
	{
		get { return mLanguage; }
		set
		{
			mLanguage = value;
			TextAsset asset = (Resources.Load(value, typeof(TextAsset)) ?? Resources.Load("English", typeof(TextAsset))) as TextAsset;
			mValues.Clear();
			if (asset == null)
				return;
			foreach (string line in asset.text.Split('\n'))
			{
				int eq = line.IndexOf('=');
				if (eq > 0)
					mValues[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
		}
	}

	public string Get(string key)
	{
		string value;
		return mValues.TryGetValue(key, out value) ? value : key;
	}
}

public static class NGUITools
{
	/// <summary>An instance of the prefab under the parent, on the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (go != null)
			go.SetActive(state);
	}

	public static void Destroy(Object obj) { Object.Destroy(obj); }
}

/// <summary>Runs from its start to its end over duration seconds once enabled; Play(false) runs back.</summary>
public class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

	public Method method;
	public float duration = 1f;
	float mFactor;
	float mDirection = 1f;

	void Update()
	{
		// This stub steps by scaled time, so a tween stops while Time.timeScale is 0, unlike NGUI,
		// whose tweeners ignore the time scale by default.
		mFactor = Mathf.Clamp01(mFactor + mDirection * (duration > 0f ? Time.deltaTime / duration : 1f));
		Sample(mFactor);
		if ((mDirection > 0f && mFactor >= 1f) || (mDirection < 0f && mFactor <= 0f))
			enabled = false;
	}

	public void Reset() { mFactor = mDirection > 0f ? 0f : 1f; Sample(mFactor); }

	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	protected virtual void Sample(float f) { }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float f) { transform.localPosition = from + (to - from) * f; }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float f)
	{
		Vector3 e = from + (to - from) * f;
		transform.localRotation = Quaternion.Euler(e.x, e.y, e.z);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Sample(float f) { transform.localScale = from + (to - from) * f; }
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void Sample(float f)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null)
			w.alpha = Mathf.Lerp(from, to, f);
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void Sample(float f)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null)
			w.color = new Color(Mathf.Lerp(from.r, to.r, f), Mathf.Lerp(from.g, to.g, f), Mathf.Lerp(from.b, to.b, f), Mathf.Lerp(from.a, to.a, f));
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = go.GetComponent<TweenColor>() ?? go.AddComponent<TweenColor>();
		UIWidget w = go.GetComponent<UIWidget>();
		tween.from = w != null ? w.color : Color.white;
		tween.to = color;
		tween.duration = duration;
		tween.Reset();
		tween.Play(true);
		return tween;
	}
}
