/*
 * Button handlers that pass level loads to LevelManager and hide the menu canvas; Start finds that
 * canvas once by its "menu" tag and keeps it in a static field.
 */
using UnityEngine;

public class MenuActions : MonoBehaviour
{
	public static Canvas menuCanvas;

	// Use this for initialization
	void Start ()
	{
		if (menuCanvas == null) {

			GameObject canvasGO = GameObject.FindGameObjectWithTag ("menu");
			menuCanvas = canvasGO.GetComponent<Canvas> ();
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void LoadLevel (int levelIndex)
	{
		LevelManager.LoadLevel (levelIndex, 0);
		menuCanvas.enabled = false;
	}

	public void LoadLevelCheckpoint (int fullIndex)
	{
		LevelManager.LoadLevelFadeWhiteCombinedNum (fullIndex);
		menuCanvas.enabled = false;
	}

	public void LoadCurrentProgress ()
	{
		LevelManager.LoadFurthestProgress ();
		menuCanvas.enabled = false;
	}
}
