/*
 * Drives the game from text: each input line is one command that presses a key, moves the mouse,
 * clicks, hovers, sets a control, reports or ends a contact, waits, or prints objects. Run boots
 * the engine with Scenes.Build and loads scene 0 before the first line, then executes lines until
 * the input ends or the game asks to quit. Commands that change something end by stepping one
 * frame, so the scripts' Start, Update and coroutines react before the next command. wait steps
 * many frames, while show, part and every error step none. Describe produces the one-line form of
 * an object that show prints.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's start: loads scene 0 and runs the commands read from the input, one a line, until
/// the input ends or the game quits.
/// </summary>
public static class Player
{
    public static void Main()
    {
        Run(Console.In, Console.Out);
    }

    public static void Run(TextReader input, TextWriter output)
    {
        Start(output);
        // QuitRequested is checked before each read, so no further line is consumed once a command
        // has made the game quit.
        string line;
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null) Execute(line);
    }

    /// <summary>A fresh start of the game: the saved settings are read and scene 0 is loaded.</summary>
    public static void Start(TextWriter output)
    {
        // Set before anything is parsed or printed, so numbers read by Command and written by
        // Describe use a dot as the decimal sign on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Boot(Scenes.Build, output);
        Engine.LoadScene(0);
    }

    /// <summary>Runs one line of input; blank lines and comments are skipped.</summary>
    public static void Execute(string line)
    {
        line = line.Trim();
        // Because blank lines return here, the split below always yields at least one word, so
        // words[0] in Command exists.
        if (line == "" || line.StartsWith("#")) return;
        string error = Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        if (error != null) Engine.Out.WriteLine("error: " + error);
        // Printed right after the command that set the flag, so the output shows where the game
        // ended.
        if (Engine.QuitRequested) Engine.Out.WriteLine("quit");
    }

    /// <summary>Runs one command; returns what went wrong, or null.</summary>
    static string Command(string[] words)
    {
        string command = words[0];
        // A missing word reads as an empty string. That string fails to parse as a number, so a
        // short command returns its usage message.
        string Arg(int i) => i < words.Length ? words[i] : "";
        bool Number(int i, out float value) => float.TryParse(Arg(i), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        // Only hit, part and show may name inactive objects, and for them Find also falls back to
        // prefabs. click, hover and set therefore fail on an object whose parent panel is hidden.
        GameObject target = Engine.Find(Arg(1), command != "hit" && command != "part" && command != "show");
        if (command == "show")
        {
            // With no name, it lists every object active in the hierarchy. With a name, it lists
            // every scene object of that name, active or not, but never a prefab, since
            // Engine.Objects holds none.
            foreach (var gameObject in Engine.Objects.Where(o => words.Length == 1 ? o.activeInHierarchy : o.name == Arg(1)).ToList())
                Engine.Out.WriteLine(Describe(gameObject));
            return null;
        }
        if (command == "wait")
        {
            if (!Number(1, out float seconds)) return "wait takes seconds";
            // At sixty frames a second, 0.5 seconds is 30 frames and 1.25 is 75. The loop stops
            // early if a script quits.
            for (int frame = 0; frame < Math.Round(seconds * 60) && !Engine.QuitRequested; frame++) Engine.Step();
            return null;
        }
        if (command == "key")
        {
            if (!Enum.TryParse(Arg(1), out KeyCode key)) return "no key " + Arg(1);
            Input.Press(key);
        }
        else if (command == "mouse")
        {
            if (!Number(1, out float dx) || !Number(2, out float dy)) return "mouse takes DX DY";
            Input.Move(dx, dy);
        }
        else if (command == "click" || command == "hover" || command == "set")
        {
            if (target == null) return "no active object " + Arg(1);
            if (command == "click")
            {
                if (target.GetComponent<Button>() == null) return Arg(1) + " is no button";
                // Invoking onClick runs the listeners the scene added to this button through On
                // and Sounds.
                target.GetComponent<Button>().onClick.Invoke();
            }
            else if (command == "hover")
            {
                // Runs only the pointer-enter actions that Sounds stored. An object without one
                // does nothing, but the command still steps a frame below.
                if (Scenes.hovers.TryGetValue(target, out var enter)) enter();
            }
            else
            {
                if (!Number(2, out float value)) return "set takes NAME VALUE";
                // A slider is tried first. A dropdown takes the integer part of the number, so 2.7
                // selects option 2.
                if (target.GetComponent<Slider>() is Slider slider) slider.value = value;
                else if (target.GetComponent<Dropdown>() is Dropdown dropdown) dropdown.value = (int)value;
                else return Arg(1) + " has no slider or dropdown";
            }
        }
        else if (command == "hit" || command == "part")
        {
            // The second object, like the first, may be inactive or a prefab. Hit then returns
            // false through its own checks, which prints the note below rather than an error.
            GameObject other = Engine.Find(Arg(2), false);
            if (target == null || other == null) return "no object " + (target == null ? Arg(1) : Arg(2));
            if (command == "part")
            {
                // Ending a contact calls no script and steps no frame.
                Engine.Part(target, other);
                return null;
            }
            if (!Engine.Hit(target, other)) Engine.Out.WriteLine("no contact: a collider is off or its object inactive");
        }
        else return "unknown command " + command;
        // Key, mouse, click, hover, set and hit reach this line only when they succeeded; a failed
        // hit contact still gets here.
        Engine.Step();
        return null;
    }

    /// <summary>
    /// Rounds to two decimals in invariant form: 0.3333 prints as 0.33, and 1 as 1.
    /// </summary>
    static string F(float f) => Math.Round(f, 2).ToString(CultureInfo.InvariantCulture);

    /// <summary>One line: the name, inactive where so, then the state of each component.</summary>
    public static string Describe(GameObject gameObject)
    {
        var line = new StringBuilder(gameObject.name);
        if (!gameObject.activeInHierarchy) line.Append(" inactive");
        foreach (var component in gameObject.Components)
        {
            // Each component matches the first case that fits. The Transform case also covers
            // RectTransform.
            switch (component)
            {
                case TextMeshProUGUI text: line.Append(" text=\"" + text.text + "\""); break;
                case SpriteRenderer renderer: line.Append($" color={renderer.color} sprite={renderer.sprite?.name} enabled={renderer.enabled}"); break;
                case Image image: line.Append($" color={image.color} sprite={image.sprite?.name} enabled={image.enabled}"); break;
                case Collider2D collider: line.Append($" collider={collider.enabled}"); break;
                case AudioSource audio: line.Append($" volume={F(audio.volume)} mute={audio.mute} playing={audio.isPlaying}"); break;
                case ParticleSystem particles: line.Append($" playing={particles.isPlaying} startColor={particles.main.startColor}"); break;
                case Animation animation: line.Append($" playing={animation.isPlaying}"); break;
                case Slider slider: line.Append(" value=" + F(slider.value)); break;
                case Dropdown dropdown: line.Append(" value=" + dropdown.value); break;
                case Transform transform: line.Append($" position={transform.position} rotation={F(transform.rotation.zDegrees)} scale={transform.localScale}"); break;
            }
            // Every public instance field of a MonoBehaviour from the player's own assembly is
            // appended as Type.field=value through ToString, so a reference field shows whatever
            // its type prints.
            if (component is MonoBehaviour && component.GetType().Assembly == typeof(Player).Assembly)
                foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    line.Append($" {component.GetType().Name}.{field.Name}={field.GetValue(component)}");
        }
        return line.ToString();
    }
}
