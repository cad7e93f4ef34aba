/*
 * A timed power switch that is driven by gaze. Each frame it raycasts from the centre of the
 * screen or eye texture. While the gaze is on the slider and the button is pressed, the slider can
 * be dragged along local x over its pane. Releasing the button, or looking off the pane, turns the
 * drag distance into a countdown. All poweredObjects are powered while the countdown is positive
 * and unpowered when it reaches zero. When not dragged, the slider's x follows the remaining time,
 * so it creeps back toward its start.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;



public class PowerSlider : MonoBehaviour
{
    public float xDist = 2;
    public float timeAmount = 5;

    public Color normalColor;
    public Color highlightColor;
    public Color activeColor;
    public Color unpoweredColor;

    private Color _targetColor;

    public Material mat;

    public GameObject sliderPane;

    private PointerEventData _pointerData;
    private List<RaycastResult> _raycastResults;

    private bool _overSliderPane;
    private bool _overSlider;
    private bool _isDragging;

    private bool _on;

    public bool _powered;

    private Vector3 _positionOnPane;

    private float _timer;
    private Vector3 _initialPos;

	public Transform visPaneLeft;
	public Transform visPaneMid;
	public Transform visPaneRight;

	public Powerable[] poweredObjects;

	private GvrAudioSource _audio;

    void Start()
    {
		// Reading .material gives this renderer its own material instance, so the colour fades
		// below affect only this slider.
		mat = GetComponent<MeshRenderer>().material;
        _targetColor = normalColor;

		_pointerData = new PointerEventData(EventSystem.current);
		int screenX = Screen.width;
		int screenY = Screen.height;
		
        // In VR the ray starts from the centre of the eye texture rather than the screen. The
        // position is fixed here, once.
        if (UnityEngine.VR.VRSettings.enabled) 
        {
			screenX = UnityEngine.VR.VRSettings.eyeTextureWidth;
			screenY = UnityEngine.VR.VRSettings.eyeTextureHeight;
		}
		_pointerData.position = new Vector2(0.5f * screenX, 0.5f * screenY);
        _raycastResults = new List<RaycastResult>();
        _initialPos = transform.localPosition;

		_audio = GetComponent<GvrAudioSource>();
    }

    void Update()
    {
        // While unpowered, the timer, input and position are left as they are. Only the colour
        // fades, closing 10% of the remaining gap each frame.
        if (_powered == false)
        {
            _targetColor = unpoweredColor;
			mat.color = Color.Lerp(mat.color, _targetColor, 0.1f);
        }
        else
        {

            // A positive _timer means the objects should be on. _on makes PowerAll and UnpowerAll
            // run once per transition instead of every frame.
            if (_timer > 0)
            {
                // The countdown pauses while the slider is held, so time only starts running after
                // release.
                if (!_isDragging)
                {
                    _timer -= Time.deltaTime;
                }
                if (_on == false)
                {
                    _on = true;
                    PowerAll();
                }
            }
            else
            {
                if (_on == true)
                {
                    _on = false;
                    UnpowerAll();
                }
                // Clears any negative remainder left by the last deltaTime subtraction. Otherwise
                // UpdateSliderPos would place the slider right of _initialPos.x.
                _timer = 0;
            }
		    // The raycast runs first so that input, colour and position in this frame all use the
		    // current hover flags.
		    CastRaysFromVision();

            UpdateInput();
            UpdateSliderColor();            
            UpdateSliderPos();

		
		
		}
    }

    void PowerAll()
    {
		_audio.Play();
        if (poweredObjects != null)
        {
            foreach (Powerable p in poweredObjects)
            {
                p.Power();
            }
        }
    }

    void UnpowerAll()
    {
		_audio.Play();
        if (poweredObjects != null)
        {
            foreach (Powerable p in poweredObjects)
            {
                p.Unpower();
            }
        }
    }

    public void UpdateSliderColor()
    {
	    if (_overSlider && ! _isDragging)
	    {
		    _targetColor = highlightColor;
	    }
        else if (_overSlider && _isDragging)
        {
            _targetColor = activeColor;
        }
		else
	    {
		    _targetColor = normalColor;
	    }
	
	    mat.color = Color.Lerp(mat.color, _targetColor, 0.1f);

    }

    public void UpdateInput()
    {
        // Dragging ends on button release or as soon as the gaze leaves the pane. Example: with
        // xDist 2 and timeAmount 5, releasing 1.2 left of the start gives t 0.6 and a 3 second
        // timer.
        if (ExtraInput.ButtonUp() || ! _overSliderPane)
        {
            if (_isDragging)
            {
                _isDragging = false;
                  
                float distX = Mathf.Abs(transform.localPosition.x - _initialPos.x);      
                float t = distX / xDist;

                _timer = t * timeAmount;

            }
        }

        // A drag can only start with the gaze on the slider itself. It then continues while the
        // gaze stays anywhere on the pane.
        if (_overSlider && ExtraInput.ButtonDown())
        {
            _isDragging = true;
        }
    }
    

    public void UpdateSliderPos()
    {
        if (_overSliderPane && _isDragging)
        {
            // Adds the x of the pane hit point, expressed in the slider's own space, so the slider
            // moves toward where the gaze meets the pane. It is then clamped.
            Vector3 pos = transform.localPosition;
            Vector3 posInPaneSpace = transform.InverseTransformPoint(_positionOnPane);
            pos.x += posInPaneSpace.x;
            transform.localPosition = pos;

            ClampX();
        }
        else
        {

		    // This is the inverse of the release mapping. With timeAmount 5 and xDist 2, 3 seconds
		    // left puts x at _initialPos.x - 1.2, and 0 seconds puts it back at _initialPos.x.
		    float t = _timer/timeAmount;
		    float dx = _initialPos.x - t * xDist;
            Vector3 pos = transform.localPosition;
            pos.x = dx;
            transform.localPosition = pos;
        }
    }
    

    public void CastRaysFromVision()
    {
	    if (EventSystem.current != null)
		    EventSystem.current.RaycastAll(_pointerData, _raycastResults);
	    
	    // Both flags are cleared every frame and set again only from this frame's hits. The slider
	    // and the pane can both be hit at once.
	    _overSliderPane = false;
        _overSlider = false;

	    foreach (RaycastResult raycastResult in _raycastResults) 
        {

            if (raycastResult.gameObject == gameObject)
            {
		        _overSlider = true;
            }
            else if (raycastResult.gameObject == sliderPane)
			{ 
				_overSliderPane = true; 
				_positionOnPane = raycastResult.worldPosition;
			}
	    }
    }

    public void ClampX()
    {
        Vector3 pos = transform.localPosition;
        // Keeps x between _initialPos.x - xDist and _initialPos.x, so the slider never moves right
        // of where it began.
        if(pos.x > _initialPos.x)
        {
            pos.x = _initialPos.x;
        }
        else if(pos.x < _initialPos.x - xDist)
        {
            pos.x = _initialPos.x - xDist;
        }
        transform.localPosition = pos;
    }
    /// <summary>
    /// Sets the target colour and logs. While powered, UpdateSliderColor overwrites the target
    /// colour on the next frame.
    /// </summary>
    public void OnPointerEnter()
    {
	    _targetColor = highlightColor;
	    print("enter");
    }

    public void PointerExit()
    {
	    _targetColor = normalColor;
	    print ("exit");
    }
}
