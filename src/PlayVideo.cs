/*
 * Plays the textures loaded from the Resources folder tutorialvid as a looping video on a RawImage
 * at frameRate frames per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayVideo : MonoBehaviour {
    private Texture[] _frames;
    private RawImage _image;
    public int frameRate = 30;
    public int frame;
    public float curTime;
    public float _interval;
    public float _timeLength;

	// Use this for initialization
	void Start () {
        LoadFrames();
        _image = GetComponent<RawImage>();
    }
	
	void LoadFrames() {
        _frames = Resources.LoadAll<Texture>("tutorialvid");
        // Clip length in seconds, e.g. 90 frames at 30 fps gives 3 s, with an interval of 1/30 s
        // per frame.
        _timeLength = (float)_frames.Length / frameRate;
        _interval = 1.0f / frameRate;
    }

	// Update is called once per frame
	void Update () {
        if (curTime < _timeLength) {
            curTime += Time.deltaTime;
        } else {
            // Wraps back by one clip length rather than to zero, which keeps the overshoot; the
            // clamp below keeps the index in range at the end of the clip.
            curTime -= _timeLength;
        }
        frame = (int)(curTime / _interval);
        if (frame >= _frames.Length) {
            frame = _frames.Length - 1;
        } else if (frame < 0) {
            frame = 0;
        }
        _image.texture = _frames[frame];
    }
}
