using UnityEngine;
using System.IO;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{

	/// <summary>
	/// _maxLevel is also the scene index of the final level, and scene 0 gets no checkpoint
	/// placement.
	/// </summary>
	static int _maxLevel = 5;
	static int _maxCheckpoint = 3;

	private const string _levelFilename = "progress.txt";
	public int furthestLevel = 1;
	public int furthestCheckpoint;

	public int levelToLoad;
	public int checkpointToLoad; //from 0 to 3

	public static LevelManager instance;
	StreamWriter dataWriter;

	// Use this for initialization

	public Player _player;

	void Start ()
	{
		instance = this;
		// Kept across scene loads so progress and a pending load survive, and Start runs only
		// once.
		DontDestroyOnLoad (gameObject);
		LoadProgress ();

		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		_player = player.GetComponent<Player> ();
		//disable movement until we are ready after loading
		_player.DisableMovement();
		SetEnabledLevelButtons ();
	}

	bool _delayedLoadLevel;

	void Update ()
	{
		// The scene load waits until the white fade says it's done.
		if (_delayedLoadLevel && _player.doneFade) {
			LoadLevel (levelToLoad, checkpointToLoad);
			_delayedLoadLevel = false;
		}
	}

	public static void LoadFurthestProgress ()
	{
		instance.levelToLoad = instance.furthestLevel;
		instance.checkpointToLoad = instance.furthestCheckpoint;
		LoadLevelFadeWhite (instance.levelToLoad, instance.checkpointToLoad);
	}

	private void OnLevelWasLoaded (int level)
	{
		print (level + " was loaded");
		
		if (level != 0 && level != _maxLevel) {

			GameObject checkpointsParent = GameObject.FindGameObjectWithTag ("checkpoints");
			// checkpointToLoad must be a valid child index under the "checkpoints" object.
			_player.SetPlayerPosition (checkpointsParent.transform.GetChild (checkpointToLoad).position);

			_player.StartLevel ();

			
		}
		if (level == _maxLevel) {
			//final level handle differently since it doesnt fade in

			GameObject checkpointsParent = GameObject.FindGameObjectWithTag ("checkpoints");
			// The final level always starts at its first checkpoint, whatever was requested.
			checkpointToLoad = 0;
			Vector3 newPos = checkpointsParent.transform.GetChild (checkpointToLoad).position;
			print("last level, setting position to: " + newPos);
			_player.StartLevel ();

			_player.DisableMovement();
			_player.SetPlayerPosition (newPos);
			Vector3 wp = _player._playerRigidBody.transform.position;
			print("now player pos is: " + wp);
		}
		


	}

	static List<UnityEngine.UI.Button> _levelButtons;

	static void SetEnabledLevelButtons ()
	{

		//find the buttons once
		if (_levelButtons == null) {
			_levelButtons = new List<UnityEngine.UI.Button> ();
			GameObject[] buttons = GameObject.FindGameObjectsWithTag ("levelButton");
			foreach (GameObject go in buttons) {
				UnityEngine.UI.Button b = go.GetComponent<UnityEngine.UI.Button> ();
				_levelButtons.Add (b);

			}
			// Index order must match progress order; with names like "10" and "2", "10" sorts
			// first.
			_levelButtons.Sort ((x, y) => x.name.CompareTo (y.name));
			//gameObjects are the same name so it is the same as sorting by gameObject Name
		}

		//use combined b/c its an overall comparison
		int combinedProgress = FurthestLevel () * 4 + FurthestCheckpoint ();

		for (int i = 0; i < _levelButtons.Count; i++) {
			// Button i unlocks at combined progress i+4, so button 0 is level 1 checkpoint 0.
			// Progress 6 (level 1 checkpoint 2) enables buttons 0 to 2.
			if (i + 4 <= combinedProgress) {
				_levelButtons [i].interactable = true;
			} else {
				_levelButtons [i].interactable = false;

			}
		}

	}

	private static void LoadProgress ()
	{
		//if the level doesnt exist, start from beginning
		//encode levelnum + checkpointnum into one number
		if (!PlayerPrefs.HasKey ("progress")) {
			// 4 decodes to level 1 checkpoint 0.
			PlayerPrefs.SetInt ("progress", 4);
			instance.furthestLevel = 1;
			instance.furthestCheckpoint = 0;
		} else {

			int combinedProgress = PlayerPrefs.GetInt ("progress");
			// 4 slots per level: 11 decodes to level 2 checkpoint 3.
			instance.furthestLevel = combinedProgress / 4;
			instance.furthestCheckpoint = combinedProgress % 4;
			print (combinedProgress);

		}

		//if it shows mroe progress than the game has levels for, then reset
		if (instance.furthestLevel > _maxLevel ||
		    instance.furthestCheckpoint > _maxCheckpoint ||
		    instance.furthestLevel < 0 || instance.furthestCheckpoint < 0) {
			PlayerPrefs.SetInt ("progress", 4);
			instance.furthestLevel = 1;
			instance.furthestCheckpoint = 0;
		}

	}

	//to save progress of the future
	private static void SaveProgress ()
	{
		//encode levelnum + checkpointnum into one number
		//level 2 checkpoint 3 -> integer 2*4 + 3 = 11
		int combinedProgress = FurthestLevel () * 4 + FurthestCheckpoint ();
		Debug.Log (combinedProgress);
		PlayerPrefs.SetInt ("progress", combinedProgress);

		if (FurthestLevel () == _maxLevel) {
			// "complete" is set once the final level is reached and never cleared here.
			PlayerPrefs.SetInt ("complete", 1);
		}
	}

	public static int FurthestLevel ()
	{
		return instance.furthestLevel;
	}

	public static int FurthestCheckpoint ()
	{
		return instance.furthestCheckpoint;
	}

	public static void SetProgress (int levelNum, int checkpointNum)
	{
		// Only forward progress is saved, so replaying an earlier level never lowers it. A new
		// level keeps the checkpoint given.
		if (instance.furthestLevel < levelNum) {
			//first set of levels
			instance.furthestLevel = levelNum;
			instance.furthestCheckpoint = checkpointNum;
			SaveProgress ();

		} else if (instance.furthestLevel == levelNum && instance.furthestCheckpoint < checkpointNum) {
			//first set of checkpoints
			instance.furthestCheckpoint = checkpointNum;
			SaveProgress ();
		}

		//refresh so that the newly completed level makes the progress button show
		SetEnabledLevelButtons ();
	}

	//decodes levelnum checkpoitnum from one number, sends level and checkpoint to load
	public static void LoadLevelFadeWhiteCombinedNum (int levelCheckpoint = 4)
	{
		// The default 4 is level 1 checkpoint 0, and 13 gives level 3 checkpoint 1.
		int levelNum = levelCheckpoint / 4;
		int checkPointNum = levelCheckpoint % 4;
		LoadLevelFadeWhite (levelNum, checkPointNum);
	}

	//load the level, and make the player spawn at checkpointsParent child index
	public static void LoadLevelFadeWhite (int levelNum, int checkPointNum = 0)
	{
		instance.levelToLoad = levelNum;
		instance.checkpointToLoad = checkPointNum;

		instance._player.OverlayFadeTo (1f);
		// The real load happens in Update once the fade is done.
		instance._delayedLoadLevel = true;
	}

	public static void LoadLevel (int levelNum, int checkPointNum = 0)
	{
		instance.checkpointToLoad = checkPointNum;
		// No fade here. checkpointToLoad is set first because OnLevelWasLoaded reads it.
		Application.LoadLevel (levelNum);
	}

}
