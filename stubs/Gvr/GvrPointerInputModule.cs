// Stands in for the Google VR SDK: the gaze pointer's input module, which records trigger presses.
using UnityEngine;

public class GvrPointerInputModule : MonoBehaviour
{
    public GvrPointerInputModuleImpl Impl = new GvrPointerInputModuleImpl();
}

public class GvrPointerInputModuleImpl
{
    public int triggerDownCount;

    public void HandleTriggerDown()
    {
        triggerDownCount++;
    }
}
