/*
 * Keeps the game paused or running through Time.timeScale, and counts nested menu pauses so the
 * game resumes only after every one of them is released. A pause caused by zooming or panning is
 * tracked by its own flag and ends through its own call. Each pause stops GameItselfScript's turn
 * loop and sets the time scale to 0. Each resume restores a scale matched to the turn length and
 * then calls reprise.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseGameGestion : MonoBehaviour {

	public bool pauseGame;
	/// <summary>
	/// Number of forcedPause calls not yet matched by
	/// forcedPlayIfGameWasntPausedBeforeThenStayPaused; forcePlay sets it back to zero.
	/// </summary>
	private int pauseGameInception = 0;
	private bool pausebecausezoom = false;
	private static PauseGameGestion _instance;
	public Text textdebug;

	/// <summary>
	/// Finds the component in the scene the first time it is asked for, before any Awake has set
	/// it.
	/// </summary>
	public static PauseGameGestion instance{
		get{ 
			if(_instance == null)
			{
				_instance = FindObjectOfType<PauseGameGestion> ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The first copy is kept and survives scene loads; any later copy destroys its own GameObject.
	/// </summary>
	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else
		{
			if (this != _instance)
			{
				Destroy (gameObject);
			}
		}
	}

	public void forcedPause()
	{
		
		// Counted even when the game is already paused, so each call needs its own matching
		// release.
		pauseGameInception++;
		if(!pauseGame)
		{
			pauseGame = true;
			GameItselfScript.instance.stopcorout ();
			Time.timeScale = 0;
		}
	}

	/// <summary>
	/// The time scale is the inverse of the turn length: 0.5 gives 2, 0.75 gives 1.5 and 1 gives 1,
	/// so a turn always lasts about one real second. Any other length leaves Time.timeScale as it
	/// was.
	/// </summary>
	public void replayAtTheRightPace()
	{
		float valeurTour = GameItselfScript.instance.dureeTour;
		if(valeurTour == 0.5f)
		{
			Time.timeScale = 2;
		}
		else if(valeurTour == 0.75f)
		{
			Time.timeScale = 1.5f;
		}
		else if(valeurTour == 1)
		{
			Time.timeScale = 1;
		}
	}

	public void forcedPauseBecauseZoomOrPanning()
	{
		// When a menu pause is already active nothing is recorded, so the end of the zoom cannot
		// resume the game.
		if(!pauseGame)
		{
			pauseGame = true;
			pausebecausezoom = true;
			GameItselfScript.instance.stopcorout ();
			Time.timeScale = 0;
		}
	}

	public void replayBecauseNoZoomOrPanning()
	{
		// Resumes only a pause that came from zooming, and only when no menu pause is still
		// counted; the turn loop stopped by the pause starts again.
		if (pausebecausezoom && pauseGameInception == 0) 
		{
			pauseGame = false;
			pausebecausezoom = false;
			replayAtTheRightPace();
			GameItselfScript.instance.reprise ();
		} 
	}

	public void forcePlay()
	{
		pauseGameInception = 0;
		pauseGame = false;
		replayAtTheRightPace();
		GameItselfScript.instance.reprise ();
	}

	/// <summary>
	/// Example: two forcedPause calls raise the count to 2. The first release brings it to 1 and
	/// the game stays paused, and the second brings it to 0 and resumes. With the count already at
	/// 0, the game resumes at once.
	/// </summary>
	public void forcedPlayIfGameWasntPausedBeforeThenStayPaused()
	{
		if(pauseGameInception>0)
		{
			pauseGameInception--;
		}
		if(pauseGameInception == 0)
		{
			pauseGame = false;
			replayAtTheRightPace();
			GameItselfScript.instance.reprise ();
		}
		else
		{
			pauseGame = true;
		}
	}

}
