/*
 * Builds each scene in code and holds the helpers the scene methods share. Build is the callback
 * the engine runs on a scene load: it resets the per-scene state, adds the camera and hands over
 * to one scene method. A scene method sets hidden and alias first, creates its own objects with
 * Obj, Add and Prefab, and calls FillAll. FillAll resolves every still-unset serialized field by
 * name through Ref, making missing objects along the way. Parenting and button wiring come last
 * because they look up objects FillAll made, and hovers outlives the build for the player's hover
 * command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes, built in code as Unity's scene files would hold them. A serialized field
/// that a scene leaves unset is filled by Fill with the object named after the field (made where the
/// scene has none), an array element after its field and its index.
/// </summary>
public static partial class Scenes
{
    /// <summary>The pointer-enter actions of the scene's objects.</summary>
    public static readonly Dictionary<GameObject, Action> hovers = new Dictionary<GameObject, Action>();

    /// <summary>Field names whose object the scene names otherwise.</summary>
    static Dictionary<string, string> alias;

    /// <summary>Which named objects the scene starts inactive.</summary>
    static Func<string, bool> hidden;

    /// <summary>
    /// Gives the length of each array FillAll creates, keyed by field name; elements are named
    /// field name plus index, so zones gets zones0 to zones11. An unset array field whose name is
    /// missing here makes FillAll throw KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, int> sizes = new Dictionary<string, int>
    {
        ["zones"] = 12, ["zone"] = 12, ["pickups"] = 12, ["places"] = 4, ["spriteOfState"] = 8, ["zoneSprites"] = 8,
        ["framesForJackpotAnimation"] = 5, ["audioForStatesOfZone"] = 8, ["AudioArray"] = 2, ["spritesForRing"] = 1,
        ["imagesForSlot1"] = 5, ["imagesForSlot2"] = 5, ["imagesForSlot3"] = 5, ["imagesForSlot4"] = 5, ["imagesForSlot5"] = 5,
    };

    /// <summary>
    /// Colours for Color fields left at their default, keyed by field name. FillAll throws for a
    /// default Color field whose name is not listed. The game scene also takes its zone colour from
    /// here.
    /// </summary>
    static readonly Dictionary<string, Color> colors = new Dictionary<string, Color>
    {
        ["white"] = new Color(1, 1, 1, 1), ["yellow"] = new Color(1, 1, 0, 1), ["orange"] = new Color(1, 0.5f, 0, 1),
        ["red"] = new Color(1, 0, 0, 1), ["green"] = new Color(0, 1, 0, 1), ["blue"] = new Color(0, 0, 1, 1),
        ["purple"] = new Color(1, 0, 1, 1), ["black"] = new Color(0, 0, 0, 1),
    };

    /// <summary>Ball speeds, and the speed of the blinking and glowing.</summary>
    static readonly Dictionary<string, float> numbers = new Dictionary<string, float> { ["_speed"] = 5, ["speed"] = 1 };

    /// <summary>
    /// Runs while the engine has its building flag set, so no Awake is called until the whole scene
    /// is made and wired.
    /// </summary>
    public static void Build(int n)
    {
        // hovers still holds the previous scene's objects and must be emptied. alias and hidden
        // are reset so that a scene setting neither gets no renaming and nothing hidden.
        hovers.Clear();
        alias = new Dictionary<string, string>();
        hidden = name => false;
        Engine.Out.WriteLine("scene " + n);
        // The camera comes first and carries the MainCamera tag, which Camera.main looks for. It
        // stands 10 units back on z.
        new GameObject("MainCamera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0, 0, -10);
        if (n == 0) MainMenuScene();
        else if (n == 1) GameScene();
        else if (n == 2) TutorialOfGameScene();
        else if (n == 3) TutorialBeforGameScene();
        else Engine.Out.WriteLine("error: there is no scene " + n);
    }

    static GameObject Obj(string name, params Type[] types)
    {
        var gameObject = new GameObject(name, types);
        // Only objects made through Obj, and so through Add and Ref, are checked against hidden.
        // Prefab and the camera bypass it.
        if (hidden(name)) gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>
    /// MakePrefab takes the object out of Engine.Objects, so it receives no calls and is reached
    /// only through Named, a prefab list passed to FillAll, or Instantiate.
    /// </summary>
    static GameObject Prefab(string name, params Type[] types) => Engine.MakePrefab(new GameObject(name, types));

    /// <summary>
    /// Searches every state: an active object is preferred, then an inactive one, then a prefab of
    /// that name. Returns null where none exists.
    /// </summary>
    static GameObject Named(string name) => Engine.Find(name, false);

    /// <summary>Where zone i of the twelve sits on the ring.</summary>
    static Vector3 OnRing(int i) => new Vector3(4 * (float)Math.Cos(i * Math.PI / 6), 4 * (float)Math.Sin(i * Math.PI / 6), 0);

    /// <summary>
    /// Reuses the named object where one exists and adds the component to it. Otherwise it makes
    /// the object, subject to hidden.
    /// </summary>
    static T Add<T>(string name) where T : Component => (Named(name) ?? Obj(name)).AddComponent<T>();

    /// <summary>
    /// Reaches private fields too. A name the type lacks gives a null FieldInfo and a
    /// NullReferenceException; a value of the wrong type makes SetValue throw ArgumentException.
    /// </summary>
    static void Set(Component component, string field, object value)
        => component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);

    static void Parent(string parent, params string[] children)
    {
        // Both names must already exist, or the null from Named throws.
        foreach (var child in children) Named(child).transform.parent = Named(parent).transform;
    }

    /// <summary>A listener that the scene keeps on the button, made where the object has none.</summary>
    static void On(string name, UnityAction action)
    {
        // An existing Button is kept, so several On calls for one name add listeners side by side.
        var gameObject = Named(name);
        (gameObject.GetComponent<Button>() ?? gameObject.AddComponent<Button>()).onClick.AddListener(action);
    }

    /// <summary>Hover and click sounds for the buttons.</summary>
    static void Sounds(IEnumerable<GameObject> buttons, Action hover, UnityAction click)
    {
        foreach (var button in buttons.ToList())
        {
            // A second Sounds call for the same button combines the delegates, so both hover
            // actions run.
            hovers[button] = hovers.TryGetValue(button, out var before) ? before + hover : hover;
            On(button.name, click);
        }
    }

    /// <summary>Next and Back: buttonNext_X runs the step after X, buttonBack_X the step before it.</summary>
    static void Steps(params (string name, UnityAction run)[] steps)
    {
        // For steps A, B, C: buttonNext_A runs B, buttonNext_B runs C, buttonBack_B runs A, and
        // buttonBack_C runs B. The first step gets no Back and the last no Next, and a button that
        // does not exist is skipped.
        for (int i = 0; i < steps.Length; i++)
        {
            if (i + 1 < steps.Length && Named("buttonNext_" + steps[i].name) != null) On("buttonNext_" + steps[i].name, steps[i + 1].run);
            if (i > 0 && Named("buttonBack_" + steps[i].name) != null) On("buttonBack_" + steps[i].name, steps[i - 1].run);
        }
    }

    /// <summary>Fills the serialized fields that the scene left unset, on every script of the game in the scene.</summary>
    static void FillAll(params GameObject[] prefabs)
    {
        // Prefabs are not in Engine.Objects, so they must be passed in. The list is fixed before
        // filling because Ref can create objects and components; a script that Ref adds is
        // therefore not filled in this pass.
        var scripts = Engine.Objects.Concat(prefabs).SelectMany(o => o.Components)
            .Where(c => c is MonoBehaviour && c.GetType().Assembly == typeof(Scenes).Assembly).ToList();
        foreach (var script in scripts)
            foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Only public fields and fields marked SerializeField count as serialized. Other
                // private fields are left as they are.
                if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) continue;
                Type type = field.FieldType;
                object value = field.GetValue(script);
                // Each case replaces only a value the scene left empty, so anything set before
                // FillAll, such as a field written with Set, is kept. Only floats named in numbers
                // change from zero, and string fields stay null.
                if (type == typeof(Color) && value.Equals(default(Color))) field.SetValue(script, colors[field.Name]);
                else if (type == typeof(float) && (float)value == 0 && numbers.TryGetValue(field.Name, out float number)) field.SetValue(script, number);
                else if (type.IsArray && value == null)
                {
                    // For a GameObject[] field named zones, this makes 12 elements, zones0 to
                    // zones11, each found or made by Ref.
                    var array = Array.CreateInstance(type.GetElementType(), sizes[field.Name]);
                    for (int i = 0; i < array.Length; i++) array.SetValue(Ref(type.GetElementType(), field.Name + i), i);
                    field.SetValue(script, array);
                }
                else if (value == null && type.IsClass && type != typeof(string)) field.SetValue(script, Ref(type, field.Name));
            }
    }

    static object Ref(Type type, string name)
    {
        // The alias is applied before any lookup, so a field named ball resolves to the object
        // Ball.
        name = alias.TryGetValue(name, out var other) ? other : name;
        // Sprites and gradients are not scene objects. Each call returns a new one that carries
        // the name.
        if (type == typeof(Sprite)) return new Sprite(name);
        if (type == typeof(Gradient)) return new Gradient { name = name };
        // When the field type is RectTransform, a new object is made with a RectTransform as its
        // transform. An existing object is used as it is.
        var gameObject = Named(name) ?? Obj(name, type == typeof(RectTransform) ? new[] { type } : Type.EmptyTypes);
        if (type == typeof(GameObject)) return gameObject;
        // A Button gets an Image beside it when it has none.
        if (type == typeof(Button) && gameObject.GetComponent<Image>() == null) gameObject.AddComponent<Image>();
        // An existing component of the type is returned before one is added, so repeated
        // references to one name share it.
        return gameObject.GetComponent(type) ?? gameObject.AddComponent(type);
    }

    /// <summary>Scene 0, the main menu.</summary>
    static void MainMenuScene()
    {
        // Only the tutorial question and the settings and market panels start inactive. Their
        // children go inactive with them once parented below.
        hidden = name => name == "questionAboutTutorial" || name == "panelSettings" || name == "panelMarket";
        // Add runs before FillAll, so these scripts are among those whose fields FillAll fills.
        var menu = Add<MainMenu>("MainMenu");
        var settings = Add<Settings>("panelSettings");
        var shop = Add<PickUpsInMainMenu>("panelMarket");
        var audio = Add<ManagerAudioInMainManu>("ManagerAudioInMainManu");
        Add<PlayfabManager>("PlayfabManager");
        Add<RotationForButtonsRings>("RotationForButtonsRings");
        // The blinking scripts are added to the object that already holds the Image, so
        // GetComponent from them finds it.
        Add<Image>("BlinkingForNameOfGame").gameObject.AddComponent<BlinkingForNameOfGame>();
        Add<Image>("BlinkingForButtons").gameObject.AddComponent<BlinkingForButtons>();
        Add<SpriteRenderer>("UiGlowBlinking").gameObject.AddComponent<UiGlowBlinking>();
        Add<ScreenWrapForHighScore2>("ScreenWrapForHighScore2").transform.position = new Vector3(0, 4, 0);
        FillAll();
        // This method does not make soundBackground above. It exists only where FillAll made it
        // from a script field; otherwise the line throws.
        Named("soundBackground").GetComponent<AudioSource>().Play();
        // Ref makes sure each of these exists with a Button and an Image before it is parented and
        // wired.
        foreach (var name in new[] { "buttonTutorialYes", "buttonTutorialNo", "buttonTestTour", "buttonMarket", "buttonBuy1", "buttonBuy2", "buttonBuy3", "buttonBackMarket" })
            Ref(typeof(Button), name);
        Parent("panelSettings", "sliderSpeedOfRing", "sliderVolumeSound", "changeDifficultyDropdown", "textHightScoreAndPickupsAmount", "buttonBackSettings");
        Parent("questionAboutTutorial", "buttonTutorialYes", "buttonTutorialNo");
        Parent("panelMarket", "buttonBuy1", "buttonBuy2", "buttonBuy3", "buttonBackMarket", "textForPickupAmount",
            "textForBatteryAmountWithOneHealth", "textForBatteryAmountWithTwoHealth", "textForBatteryAmountWithThreeHealth");

        On("buttonTutorial", menu.StartTutorial);
        On("buttonSettings", menu.SaveAmountPickups);
        On("buttonBackSettings", settings.SaveSettings);
        // The chosen option index is dropped: Difficulty is called with no arguments.
        Named("changeDifficultyDropdown").GetComponent<Dropdown>().onValueChanged.AddListener(option => settings.Difficulty());
        On("buttonTutorialYes", menu.StartTutorialOfFirstLaunching);
        On("buttonTutorialNo", () => Named("questionAboutTutorial").SetActive(false));
        On("buttonTestTour", menu.ForTestingTour);
        // Opening and closing the market only toggles panelMarket, the object that holds shop.
        On("buttonMarket", () => shop.gameObject.SetActive(true));
        On("buttonBuy1", shop.PurchasingItem1);
        On("buttonBuy2", shop.PurchasingItem2);
        On("buttonBuy3", shop.PurchasingItem3);
        On("buttonBackMarket", () => shop.gameObject.SetActive(false));
        // Runs last so that it sees every Button, including those that On above added to objects
        // that had none.
        Sounds(Engine.Objects.Where(o => o.GetComponent<Button>() != null), audio.PlaySoundOnEnterPointerOfMouse, audio.PlaySoundOnClick);
    }
}
