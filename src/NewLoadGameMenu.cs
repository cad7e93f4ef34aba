/*
 * Shows a new or continue menu only when saved progress exists and does not equal 4; otherwise it
 * loads the furthest progress and hides itself. While shown, Update fades the CanvasGroup in and
 * clamps alpha at 1.
 */
using UnityEngine;

public class NewLoadGameMenu : MonoBehaviour {
    public bool shouldShow;
    public bool activated;
    private CanvasGroup cg;

	// Use this for initialization
	void Start () {
        if(PlayerPrefs.HasKey("progress") && PlayerPrefs.GetInt("progress") != 4) {
            shouldShow = true;
        }
        cg = GetComponent<CanvasGroup>();


	}
	
	// Update is called once per frame
	void Update () {
	    if(shouldShow) {
            if (cg.alpha < 1f) {
                cg.alpha += Time.deltaTime;
            }
            else {
                cg.alpha = 1f;
            }
        }
        else {
            LevelManager.LoadFurthestProgress();
            gameObject.SetActive(false);
        }
	}
}
