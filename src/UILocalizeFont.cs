/*
 * Sets the font of the UILabel on the same object from the device's system language, choosing
 * among Korean, English, Japanese and Chinese with English for any other language. Each instance
 * also writes the matching name into the shared Localization.currentLanguage, so every label with
 * this script sets that global value again in its Awake.
 */
using UnityEngine;
public class UILocalizeFont : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                GetComponent<UILabel>().font = UIFontManager.Instance.SelectFont(UIFontManager.EFont.Korean);
                Localization.instance.currentLanguage = "Korea";
                break;
            case SystemLanguage.English:
                GetComponent<UILabel>().font = UIFontManager.Instance.SelectFont(UIFontManager.EFont.English);
                Localization.instance.currentLanguage = "English";
                break;
            case SystemLanguage.Japanese:
                GetComponent<UILabel>().font = UIFontManager.Instance.SelectFont(UIFontManager.EFont.Japanese);
                Localization.instance.currentLanguage = "Japanes";
                break;
            case SystemLanguage.Chinese:
                GetComponent<UILabel>().font = UIFontManager.Instance.SelectFont(UIFontManager.EFont.Chinese);
                Localization.instance.currentLanguage = "Chinese";
                break;
            default:
                GetComponent<UILabel>().font = UIFontManager.Instance.SelectFont(UIFontManager.EFont.English);
                Localization.instance.currentLanguage = "English";
                break;
        }
    }


    void Start()
    {
    }


    // Update is called once per frame
    void Update()
    {
    }
}
