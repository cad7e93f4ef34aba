/*
 * Toggles a menu canvas when the m key, a look-down trigger, or the controller app button fires.
 * The toggle is edge-triggered: alreadyTilted blocks repeats until a frame with no trigger.
 * Opening places the canvas at its starting distance, along the player's forward and with the
 * player's rotation.
 */
using UnityEngine;

public class TiltForMenu : MonoBehaviour
{
    public Canvas menuCanvas;
    public Transform playerRigidBody;

    public float menuDist;

    public bool alreadyTilted;
    public bool lookDownMenuTriggered;
    public bool showMenu;
    void Start()
    {

        menuDist = Vector3.Distance(playerRigidBody.transform.position, menuCanvas.transform.position);
    }

    void Update()
    {
        // Keeps showMenu in step when MenuActions' canvas has been disabled, so the next trigger
        // opens the menu instead of closing it.
        if (!MenuActions.menuCanvas.enabled)
        {
            showMenu = false;
        }
        if (MenuTriggered())
        {
            if (alreadyTilted == false)
            {
                if (showMenu == false)
                {
                    OpenMenu();
                }
                else
                {
                    CloseMenu();
                }
            }
            alreadyTilted = true;
        }
        else
        {
            alreadyTilted = false;
        }
        // The look-down flag lasts a single frame. TriggerMenuLookDown has to be called again for
        // every frame that should count.
        lookDownMenuTriggered = false;
    }

    bool MenuTriggered()
    {
          if (Input.GetKey("m") || lookDownMenuTriggered || GvrController.AppButtonDown)

            return true;
        else
            return false;
    }

    public void TriggerMenuLookDown()
    {
        lookDownMenuTriggered = true;
    }

    void OpenMenu()
    {
        showMenu = true;
        Vector3 menuPos = playerRigidBody.position + playerRigidBody.forward * menuDist;
        menuCanvas.transform.rotation = playerRigidBody.rotation;
        menuCanvas.transform.position = menuPos;
        menuCanvas.enabled = true;
    }


    void CloseMenu()
    {
        showMenu = false;
        menuCanvas.enabled = false;
    }
}
