using UnityEngine;

/// <summary>
/// Reads the Cardboard magnet button from the phone's magnetometer. The resting field strength is a
/// slow average of the readings taken while the magnet is up; a pull moves the strength well off it.
/// </summary>
public class ParsedMagnetData
{
    // Change of field strength, in microtesla, that counts as a pull. The earth's field is 25 to 65.
    public static float threshold = 100f;
    // Share of each resting reading taken into the average, so slow drift is followed.
    public static float restingRate = 0.05f;

    private float _restingStrength = -1f;
    private bool _down;
    private bool _up;

    public void Update()
    {
        float strength = Input.compass.rawVector.magnitude;
        if (_restingStrength < 0f)
        {
            _restingStrength = strength;
        }

        bool wasDown = _down;
        _down = Mathf.Abs(strength - _restingStrength) > threshold;
        // Only a release counts as up, never a magnet at rest.
        _up = wasDown && !_down;

        if (!_down)
        {
            _restingStrength = Mathf.Lerp(_restingStrength, strength, restingRate);
        }
    }

    public bool IsDown()
    {
        return _down;
    }

    public bool IsUp()
    {
        return _up;
    }
}
