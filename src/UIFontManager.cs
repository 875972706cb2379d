using UnityEngine;

/// <summary>
/// Holds one font for each language; m_fonts follows the order of EFont.
/// </summary>
public class UIFontManager : MonoBehaviour
{
	public enum EFont { Korean, English, Japanese, Chinese };

	public UIFont[] m_fonts;

	private static UIFontManager _instance;

	public static UIFontManager Instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = FindObjectOfType( typeof( UIFontManager ) ) as UIFontManager;

				if( _instance == null )
				{
					_instance = new GameObject( "UI Font Manager" ).AddComponent< UIFontManager >();
				}
			}
			return _instance;
		}
	}

	public UIFont SelectFont( EFont font )
	{
		return m_fonts[(int)font];
	}
}
