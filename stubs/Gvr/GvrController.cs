// Stands in for the Google VR SDK: the Daydream controller, a device whose state the host sets.
using UnityEngine;

public static class GvrController
{
    public static GvrConnectionState State = GvrConnectionState.Disconnected;
    public static bool ClickButton, ClickButtonDown, ClickButtonUp, AppButtonDown, IsTouching;
    public static Vector2 TouchPos;
}
