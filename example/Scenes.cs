/*
 * Builds the scene objects for a level number and wires their components by assigning fields
 * directly, the way the inspector would. Level 0 gets the start scene: the level manager, the
 * input-type prompt with its hidden continue menu, and then the player rig. Any other level gets a
 * parent tagged "checkpoints" with four checkpoint children. Because the references are set while
 * the objects are built, they are already in place when Awake and Start first run on the built
 * components.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using VRStep;

/// <summary>
/// Builds the game's scenes as the editor holds them, wired as the inspector would: scene 0 with
/// the menus and the player, and levels 1 to 5 with their checkpoints.
/// </summary>
public static class Scenes
{
    public static void Build(int level)
    {
        if (level == 0)
        {
            BuildStart();
        }
        else
        {
            // Every nonzero level, including one outside 1 to 5, gets this same layout.
            GameObject checkpoints = new GameObject("Checkpoints");
            checkpoints.tag = "checkpoints";
            for (int i = 0; i < 4; i++)
            {
                // The checkpoints lie along local z at 10 + 20 * i, so at 10, 30, 50 and 70.
                Child("Checkpoint" + i, checkpoints.transform).transform.localPosition = new Vector3(0f, 0f, 10f + 20f * i);
            }
        }
    }

    static void BuildStart()
    {
        new GameObject("LevelManager").AddComponent<LevelManager>();

        // The input-type prompt comes before the player, so that on a fresh save it asks before
        // Options writes its defaults.
        GameObject prompt = new GameObject("InputTypePrompt");
        ButtonTypeCheck check = Child("ButtonTypeCheck", prompt.transform).AddComponent<ButtonTypeCheck>();
        check.canvasGroup = check.gameObject.AddComponent<CanvasGroup>();
        check.canvasGroup.alpha = 0f;
        check.activated = true;
        check.OnPointerEnter();

        // The menu is hidden twice: alpha 0 on its CanvasGroup, and the object deactivated. In the
        // engine loop used here, an inactive object's components are neither awakened nor run
        // until it is activated.
        GameObject continueMenu = new GameObject("ContinueMenu");
        check.continueMenu = continueMenu.AddComponent<NewLoadGameMenu>();
        continueMenu.AddComponent<CanvasGroup>().alpha = 0f;
        continueMenu.SetActive(false);

        BuildPlayer();
    }

    static void BuildPlayer()
    {
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        player.AddComponent<Player>();

        GameObject rig = Child("PlayerRigidBody", player.transform, "playerRigidBody");
        rig.AddComponent<Rigidbody>();
        rig.AddComponent<Collider>();
        GameObject head = Child("Head", rig.transform);
        head.transform.localPosition = new Vector3(0f, 1.6f, 0f);
        // The hurt plane hangs under the head so it moves with the view; its colour is white with
        // alpha 0, so it starts invisible.
        PlayerHealth health = rig.AddComponent<PlayerHealth>();
        health.hurtPlane = Child("HurtPlane", head.transform).AddComponent<MeshRenderer>();
        health.hurtPlane.material.color = new Color(1f, 1f, 1f, 0f);
        // PlayerTriggers and PlayerHealth share the same renderer.
        rig.AddComponent<PlayerTriggers>().effectPlane = health.hurtPlane;
        // WIPController.Start subscribes through StepDetector.instance, which is only set in
        // StepDetector.Awake. This works because all Awakes run before any Start.
        rig.AddComponent<StepDetector>();
        WIPController wip = rig.AddComponent<WIPController>();
        wip.head = head.transform;
        wip.speed = 2f;
        rig.AddComponent<PlaySoundOnStep>().sound = rig.AddComponent<AudioSource>();

        TractorBeam beam = head.AddComponent<TractorBeam>();
        beam.cardboardHead = head.transform;
        GameObject held = Child("HeldPosition", head.transform);
        // This is local to the head: 2 forward and 0.4 below eye level.
        held.transform.localPosition = new Vector3(0f, -0.4f, 2f);
        held.AddComponent<GrabPosition>();
        beam.heldPosition = held.transform;
        beam.heldBoxCollider = held.AddComponent<Collider>();

        // The menu sits at head height (1.6), 2 ahead of the player. Its canvas starts disabled
        // and is handed to TiltForMenu.
        GameObject menu = Child("Menu", player.transform, "menu");
        menu.transform.localPosition = new Vector3(0f, 1.6f, 2f);
        Canvas canvas = menu.AddComponent<Canvas>();
        canvas.enabled = false;
        menu.AddComponent<MenuActions>();
        TiltForMenu tilt = menu.AddComponent<TiltForMenu>();
        tilt.menuCanvas = canvas;
        tilt.playerRigidBody = rig.transform;
        Options options = menu.AddComponent<Options>();
        options.sliderText = Child("SensitivityText", menu.transform).AddComponent<Text>();
        options.sliderSensitivity = Child("Sensitivity", menu.transform).AddComponent<Slider>();
        options.togBackwards = Child("Backwards", menu.transform).AddComponent<Toggle>();
        options.togSound = Child("StepSound", menu.transform).AddComponent<Toggle>();
        options.togMagnet = Child("Magnet", menu.transform).AddComponent<Toggle>();
        options.togDaydreamTouchpad = Child("DaydreamTouchpad", menu.transform).AddComponent<Toggle>();
        options.togJoystickHorizontal = Child("JoystickHorizontal", menu.transform).AddComponent<Toggle>();
        options.buttonText = Child("ButtonText", menu.transform).AddComponent<Text>();
        // Five buttons tagged "levelButton", all with the same tag and no other data; anything
        // that tells them apart must go by their order or names.
        for (int i = 0; i < 5; i++)
        {
            Child("LevelButton" + i, menu.transform, "levelButton").AddComponent<UnityEngine.UI.Button>();
        }

        GameObject eventSystem = Child("EventSystem", player.transform);
        eventSystem.AddComponent<EventSystem>();
        ExtraInput input = Child("ExtraInput", player.transform).AddComponent<ExtraInput>();
        // The pointer module goes on the EventSystem object, and ExtraInput keeps a reference to
        // it.
        input.pointerInput = eventSystem.AddComponent<GvrPointerInputModule>();
        input.reticlePointerObject = Child("Reticle", head.transform);
        input.gvrControllerPointerObject = Child("ControllerPointer", player.transform);
    }

    /// <summary>
    /// Sets the tag and parent, then zeroes the local position; callers that need an offset set it
    /// afterwards.
    /// </summary>
    static GameObject Child(string name, Transform parent, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        return go;
    }
}
