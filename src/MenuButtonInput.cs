/*
 * Tracks which object the pointer is over through Unity's pointer enter and exit events and logs
 * each hit object's name. currentHover is set only when the raycast hit an object and is cleared
 * on exit.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MenuButtonInput : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
    private GameObject currentHover;

    public void OnPointerEnter(PointerEventData eventData) {
        if (eventData.pointerCurrentRaycast.gameObject != null) {
            Debug.Log("Mouse Over: " + eventData.pointerCurrentRaycast.gameObject.name);
            currentHover = eventData.pointerCurrentRaycast.gameObject;
        }
    }

    public void OnPointerExit(PointerEventData eventData) {
        currentHover = null;
    }

    void Update () {
	}
}
