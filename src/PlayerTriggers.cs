/*
 * Entering a trigger tagged "endzone" saves progress for the next scene in build order and loads
 * that scene with a white fade, both through LevelManager.
 */
using UnityEngine;

public class PlayerTriggers : MonoBehaviour {

    public MeshRenderer effectPlane;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    bool inEndzone;
    float stayTimer;
    public float stayTime = 2f;
    void OnTriggerEnter(Collider c)
    {
        if(c.tag == "endzone")
        {
            LevelManager.SetProgress(Application.loadedLevel + 1, 0);
            LevelManager.LoadLevelFadeWhite(Application.loadedLevel + 1, 0);
        }
    }

    void OnTriggerLeave(Collider c)
    {
        if (c.tag == "endzone")
        {
            inEndzone = false;
        }
    }
}
