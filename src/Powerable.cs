/*
 * Base class for objects a PowerSlider switches on and off through Power and Unpower.
 */
using UnityEngine;

public abstract class Powerable : MonoBehaviour
{

    public bool powered = false;

    public abstract void Power();
    public abstract void Unpower();


}
