/*
 * Runs the game as a console program. Start registers the two scene builders, loads scene 0 and
 * runs one frame. Main then prints the help and passes each typed line to Do until input ends or
 * Application.quitRequested is set. Do turns a command into input state (a key, two axes, a mouse
 * position and a button) or a menu call, then advances the frame loop by one frame or by a number
 * of seconds. Look prints Time.time and walks every root transform down through its children, with
 * State adding the game values of each shown object.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host that does Unity's part: registers the scenes, loads the title, and plays typed commands
/// on the frame loop, showing the screen as text.
/// </summary>
public static class Program
{
    /// <summary>
    /// Do also returns this for any line that matches no command, so an unknown or empty line
    /// prints the help again.
    /// </summary>
    const string Help = "commands: key G | key Escape | move X Z SECONDS | point NAME | click left NAME | click right NAME"
        + " | button play | button menu | button quit | wait SECONDS | look\n";

    public static void Main()
    {
        Start();
        Console.Write(Help);
        string line;
        // ReadLine gives null when input ends, which stops the loop just as a quit request does.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Console.Write(Do(line));
        }
    }

    /// <summary>
    /// Registers the scenes and loads the title.
    /// </summary>
    public static void Start()
    {
        // The button command uses these same indexes: 0 is the title and 1 is the farm.
        SceneManager.builders[0] = Scenes.Title;
        SceneManager.builders[1] = Scenes.Farm;
        SceneManager.LoadScene(0);
        // One frame runs here, so the loaded scene has played a frame before the first command is
        // read.
        PlayerLoop.Frame();
    }

    /// <summary>
    /// Plays one command and returns what it prints.
    /// </summary>
    public static string Do(string line)
    {
        // RemoveEmptyEntries drops doubled spaces. An empty line gives no words and a null verb,
        // and ends at the help.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.FirstOrDefault();
        if (verb == "look" && words.Length == 1)
        {
            return Look();
        }
        // InvariantCulture makes "0.5" parse with a dot on any machine locale.
        if (verb == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            PlayerLoop.Run(seconds);
            return "";
        }
        // Enum.TryParse is case-sensitive here, so "key g" falls through to the help. A plain
        // number such as "key 27" parses as that KeyCode value.
        if (verb == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
        {
            Input.PressKey(key);
            PlayerLoop.Frame();
            return "";
        }
        // Every number is checked first, so the Parse calls below cannot throw. For example, "move
        // 1 0 2" holds Horizontal at 1 and Vertical at 0 for two seconds of frames, then sets both
        // axes back to 0 so no input stays held.
        if (verb == "move" && words.Length == 4 && words.Skip(1).All(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
        {
            float[] values = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
            Input.SetAxis("Horizontal", values[0]);
            Input.SetAxis("Vertical", values[1]);
            PlayerLoop.Run(values[2]);
            Input.SetAxis("Horizontal", 0);
            Input.SetAxis("Vertical", 0);
            return "";
        }
        if ((verb == "point" && words.Length == 2) || (verb == "click" && words.Length == 3 && (words[1] == "left" || words[1] == "right")))
        {
            // The last word is the name in both command forms. The first active object whose name
            // starts with it, ignoring case, is taken, so "point slot" picks whichever Slot object
            // comes first.
            GameObject target = GameObject.FindObjectsOfType<Transform>().Select(t => t.gameObject)
                .FirstOrDefault(g => g.name.StartsWith(words[words.Length - 1], StringComparison.OrdinalIgnoreCase));
            Camera camera = GameObject.FindObjectsOfType<Camera>().FirstOrDefault();
            if (target == null || camera == null)
            {
                return "nothing called " + words[words.Length - 1] + "\n";
            }
            // The mouse is put at the target's screen point under the first active camera. A click
            // adds a button press, and the one frame that follows lets the scripts see both.
            Input.mousePosition = camera.WorldToScreenPoint(target.transform.position);
            if (verb == "click")
            {
                Input.PressMouseButton(words[1] == "left" ? 0 : 1);
            }
            PlayerLoop.Frame();
            return "";
        }
        // Only a MainMenu on an active object counts, so the button command falls through to the
        // help when no menu is shown.
        MainMenu menu = GameObject.FindObjectsOfType<MainMenu>().FirstOrDefault();
        if (verb == "button" && words.Length == 2 && menu != null && (words[1] == "play" || words[1] == "menu" || words[1] == "quit"))
        {
            if (words[1] == "quit")
            {
                // No frame runs after Quit, and the reply is "quit".
                menu.Quit();
                return "quit\n";
            }
            // "play" loads scene 1 and "menu" loads scene 0, the indexes Start gave the builders.
            menu.SetScene(words[1] == "play" ? 1 : 0);
            PlayerLoop.Frame();
            return "";
        }
        return Help;
    }

    /// <summary>
    /// The time, then each active object that shows something, children under their parent, with
    /// its position and the state that the game changes.
    /// </summary>
    static string Look()
    {
        var screen = new StringBuilder("time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "\n");
        // Only roots start a walk and Show reaches their children, so each object is printed once,
        // indented under its parent.
        foreach (Transform root in GameObject.FindObjectsOfType<Transform>().Where(t => t.parent == null))
        {
            Show(root, "", screen);
        }
        return screen.ToString();
    }

    static void Show(Transform t, string indent, StringBuilder screen)
    {
        GameObject go = t.gameObject;
        // The creatures' follow points are empty helper objects: nothing shows them.
        if (!go.activeInHierarchy || go.name.StartsWith("New Game Object"))
        {
            // Returning here also leaves out all of this object's children, since only shown
            // objects recurse.
            return;
        }
        screen.Append(indent + go.name + " " + t.position + State(go) + "\n");
        for (int i = 0; i < t.childCount; i++)
        {
            Show(t.GetChild(i), indent + "  ", screen);
        }
    }

    /// <summary>
    /// Each recognised component adds a fragment in this fixed order, and an object with none gives
    /// an empty string. For example, an enemy with life 25 and nothing else of note reads " life
    /// 25".
    /// </summary>
    static string State(GameObject go)
    {
        var state = new StringBuilder();
        // Only x is printed. The check uses Vector3's != with its small tolerance.
        if (go.transform.localScale != Vector3.one)
        {
            state.Append(" scale " + go.transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture));
        }
        if (go.GetComponent<CharacterController>() is CharacterController avatar)
        {
            state.Append($" life {avatar.actualLife}/{avatar.maxLife}");
        }
        if (go.GetComponent<Image>() is Image image)
        {
            state.Append(" fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        }
        if (go.GetComponent<BougnouxScript>() is BougnouxScript bougnoux)
        {
            state.Append($" damages {bougnoux.damages}" + (bougnoux.isWithPlayer ? " follows" : ""));
        }
        if (go.GetComponent<EnnemyScript>() is EnnemyScript ennemy)
        {
            state.Append($" life {ennemy.life}");
        }
        if (go.GetComponent<berry>() is berry held && held.isHold)
        {
            state.Append(" held");
        }
        if (go.GetComponent<Animator>() is Animator animator)
        {
            // Each Animator bool prints as its name and value, followed by the last played state
            // if one was played.
            state.Append(string.Concat(animator.bools.Select(b => $" {b.Key} {b.Value}")) + (animator.state != "" ? " playing " + animator.state : ""));
        }
        if (go.GetComponent<Light>() is Light light)
        {
            state.Append(" intensity " + light.intensity.ToString("0.00", CultureInfo.InvariantCulture));
        }
        if (go.GetComponent<MeshRenderer>() is MeshRenderer renderer)
        {
            state.Append((renderer.enabled ? "" : " hidden") + (renderer.material != null ? " material " + renderer.material.name : ""));
        }
        if (go.GetComponent<AudioSource>() is AudioSource sound && sound.isPlaying)
        {
            state.Append(" playing");
        }
        if (go.GetComponent<Collider>() is Collider collider && !collider.enabled)
        {
            state.Append(" off");
        }
        return state.ToString();
    }
}
