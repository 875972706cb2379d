using UnityEngine;

/// <summary>
/// The round's score, combo and the coins of each kill. The points and coins of each kind are
/// inspector data, indexed by enemyKind.
/// </summary>
public class ScoreManager : MonoBehaviour
{
	private static ScoreManager _instance;

	public static ScoreManager Instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = FindObjectOfType( typeof( ScoreManager ) ) as ScoreManager;

				if( _instance == null )
				{
					_instance = new GameObject( "scoreManager" ).AddComponent< ScoreManager >();
				}
			}
			return _instance;
		}
	}

	public int[] wolfScores;
	public int foxScore;
	public int[] wolfCoins;
	public int foxCoin;
	public int comboBonusScore;

	public ProtectType p_getCoin = new ProtectType();

	private ProtectType m_gameScore = new ProtectType();
	private int m_combo;
	private int m_bestCombo;

	public void ResetScore()
	{
		m_gameScore.Value = 0;
		p_getCoin.Value = 0;
		m_combo = 0;
		m_bestCombo = 0;
	}

	public void AddScore( int enemyKind )
	{
		m_gameScore.Value += wolfScores[enemyKind];
	}

	public void AddFoxScore()
	{
		m_gameScore.Value += foxScore;
	}

	/// <summary>
	/// A hit raises the combo; a kill (health 0 or less) with a combo of 2 or more also adds the
	/// combo bonus. A miss breaks the combo.
	/// </summary>
	public void CheckCombo( bool _bHit, int enemyKind, int health )
	{
		if( _bHit )
		{
			m_combo++;
			if( m_combo > m_bestCombo )
			{
				m_bestCombo = m_combo;
			}
			UIGameController.Instance.ComboUpAnimation();

			if( health <= 0 && m_combo >= 2 )
			{
				m_gameScore.Value += GetComboBonus();
				UIGameController.Instance.ComboBonusAnimation();
			}
		}
		else
		{
			m_combo = 0;
			UIGameController.Instance.ComboFailed();
		}
	}

	public int GetComboCounut()
	{
		return m_combo;
	}

	public int GetComboBonus()
	{
		return m_combo * comboBonusScore;
	}

	public int GetBestCombo()
	{
		return m_bestCombo;
	}

	public int GetGameScore()
	{
		return m_gameScore.Value;
	}

	/// <summary>
	/// The level bonus: the score times the level at the round's start, in per cent.
	/// </summary>
	public int GetBonusScore()
	{
		return GetGameScore() * UIController.Instance.m_prevLevel / 100;
	}

	/// <summary>
	/// Puts the coins of a kill into p_getCoin: "wolf" by enemyKind, or "fox".
	/// </summary>
	public void GetCoin( string _target, int enemyKind )
	{
		if( _target == "fox" )
		{
			p_getCoin.Value = foxCoin;
		}
		else
		{
			p_getCoin.Value = wolfCoins[enemyKind];
		}
	}
}
