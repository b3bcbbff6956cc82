// The host: plays the part of the engine's player. It starts a scene, runs frames and turns typed
// commands (one a line on standard input) into input. See ../../shared/engine.md.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Scenes are registered before the first Load because Load looks the name up in the registered
    /// table. With no argument the host starts on "Title". Commands are read until standard input
    /// ends, when ReadLine returns null.
    /// </summary>
    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Load(args.Length > 0 ? args[0] : "Title");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>
    /// Splits the line on spaces and dispatches on the first word. A blank or empty line has no
    /// first word, so FirstOrDefault gives null, which the null case ignores. Each command expects
    /// its arguments to be present, because word[1] and the later indexes are read without a length
    /// check.
    /// </summary>
    public static void Command(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case "wait":
                // Turns seconds into whole frames. With deltaTime at 1/60, "wait 0.5" gives 0.5 /
                // (1/60) = 30 frames. "wait 0.01" rounds 0.6 to 1 frame. Zero or a negative time
                // runs no frame.
                for (int frames = (int)Math.Round(Number(word[1]) / Time.deltaTime); frames > 0; frames--)
                {
                    Engine.Frame();
                }
                break;
            case "click":
                // The three steps make one click. The first frame has the button down and held,
                // and the second has it released. The mouse is then left at the same pixel with no
                // button state, and no frame is run for that last step.
                var pixel = new Vector3(Number(word[1]), Number(word[2]), 0);
                Input.Set(pixel, down: true, held: true);
                Engine.Frame();
                Input.Set(pixel, up: true);
                Engine.Frame();
                Input.Set(pixel);
                break;
            case "key":
                // Enum.Parse is case-sensitive and throws on a name that KeyCode lacks. The key is
                // set for one frame and then cleared, so only that frame sees it.
                Input.Set(key: Enum.Parse<KeyCode>(word[1]));
                Engine.Frame();
                Input.Set();
                break;
            case "press":
                // A frame is run first, and then the button's onClick listeners are called
                // directly with no hit test. GameObject.Find returns the first live scene object
                // of that name.
                Engine.Frame();
                GameObject.Find(word[1]).GetComponent<Button>().onClick.Invoke();
                break;
            case "send":
                GameObject target = GameObject.Find(word[1]);
                // Only behaviours on the named object itself are used, and its children are
                // filtered out. A behaviour without a public method of that name is skipped
                // through the ?. operator. An optional fourth word is parsed as a float and
                // converted to the method's first parameter type. For example, 3 becomes the int
                // 3, and Convert rounds 2.5 to 2.
                foreach (MonoBehaviour b in target.GetComponentsInChildren<MonoBehaviour>().Where(b => b.gameObject == target))
                {
                    MethodInfo method = b.GetType().GetMethod(word[2]);
                    method?.Invoke(b, word.Length > 3 ? new[] { Convert.ChangeType(Number(word[3]), method.GetParameters()[0].ParameterType) } : null);
                }
                break;
            case "pause":
                // Focus is lost before the pause is announced, and "resume" undoes the two in the
                // reverse order.
                Engine.Each(Engine.Behaviours, "OnApplicationFocus", false);
                Engine.Each(Engine.Behaviours, "OnApplicationPause", true);
                break;
            case "resume":
                Engine.Each(Engine.Behaviours, "OnApplicationPause", false);
                Engine.Each(Engine.Behaviours, "OnApplicationFocus", true);
                break;
            case "show":
                Show();
                break;
            case null:
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same way whatever the machine's locale.
    /// </summary>
    private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>The scene's name, every object with a Text, Image or SpriteRenderer, then the OnGUI labels.</summary>
    private static void Show()
    {
        Console.WriteLine("scene " + Engine.SceneName);
        foreach (GameObject o in Engine.Objects)
        {
            Graphic graphic = o.GetComponent<Graphic>();
            SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
            if (graphic || sprite)
            {
                // A Text's string comes first. Failing that, the Image's sprite name is used, and
                // then the SpriteRenderer's. An Image with no sprite falls through to the
                // renderer's sprite.
                string what = o.GetComponent<Text>()?.text ?? (o.GetComponent<Image>()?.sprite ?? sprite?.sprite)?.name;
                // An object with both a Graphic and a SpriteRenderer reports the Graphic's alpha.
                Color color = graphic ? graphic.color : sprite.color;
                Console.WriteLine($"{o.name} at {(Vector2)o.transform.position} scale {o.transform.localScale.x:0.##}: '{what}' alpha {color.a:0.##}");
            }
        }
        // These labels are the ones from the last frame's OnGUI, since Engine.Frame clears the
        // list just before calling OnGUI.
        GUI.labels.ForEach(label => Console.WriteLine("label: " + label));
    }
}
