// The start: does Unity's part for the scripts in src/. It holds the build list, makes each scene's
// objects in code (Scenes.cs), runs the player loop of stubs/UnityEngine, and reads the player's
// devices as typed lines on standard input; `show` prints the screen as text on standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        // Start has to come first, so the player loop already holds the build list when the first
        // typed line is read.
        Start();
        Run(Console.In, Console.Out);
    }

    public static void Start()
    {
        Screen.width = 800;
        PlayerLoop.Start(Scenes.BuildList);
    }

    /// <summary>
    /// Reads typed lines until the input ends or the game quits.
    /// </summary>
    public static void Run(TextReader input, TextWriter output)
    {
        string line;
        // The quit flag is checked before each read, so once a line makes the game quit no further
        // input is taken; the loop also ends when the input runs out.
        while (!PlayerLoop.quit && (line = input.ReadLine()) != null)
        {
            Line(line, output);
        }
    }

    public static void Line(string line, TextWriter output)
    {
        // A '#' anywhere starts a comment, even inside quotes: press A.B "x#y" keeps only press
        // A.B "x. Blank and comment-only lines give no words and do nothing.
        int comment = line.IndexOf('#');
        line = (comment >= 0 ? line.Substring(0, comment) : line).Trim();
        List<string> words = Words(line);
        if (words.Count == 0)
        {
            return;
        }
        string rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "wait":
                // Seconds become frames at 60 a second, rounded: wait 0.5 runs 30 frames and wait
                // 0.01 runs 1 (0.6 rounded). The loop stops early if a frame makes the game quit.
                int frames = (int)Math.Round(Number(rest) * 60f);
                for (int i = 0; i < frames && !PlayerLoop.quit; i++)
                {
                    PlayerLoop.Frame();
                }
                break;
            case "key":
            case "hold":
            case "release":
                // The key must be spelled as a KeyCode name, because TryParse here matches case.
                // An unknown name is logged and the line does nothing.
                if (!Enum.TryParse(rest, out KeyCode key))
                {
                    Debug.LogError("No such key: " + rest);
                }
                else if (words[0] == "key")
                {
                    Input.PressKey(key);
                }
                else if (words[0] == "hold")
                {
                    Input.HoldKey(key);
                }
                else
                {
                    Input.ReleaseKey(key);
                }
                break;
            case "mouse":
                Input.MoveMouse(Number(rest));
                break;
            case "click":
                Input.Click();
                break;
            case "axis":
                Input.SetAxis(Number(rest));
                break;
            case "fire":
                Input.Fire();
                break;
            case "pads":
                // Names are split on ';', then trimmed and stripped of quotes: pads "A"; "B" gives
                // A and B.
                Input.SetJoystickNames(Array.ConvertAll(rest.Split(';'), name => name.Trim().Trim('"')));
                break;
            case "contact":
                GameObject a = Named(words[1]);
                GameObject b = Named(words[2]);
                if (a != null && b != null)
                {
                    PlayerLoop.Contact(a, b);
                }
                break;
            case "press":
                // The target is the second word. The argument is everything after it with the
                // outer quotes trimmed, so press UnlockManager.MakePurchase passes an empty
                // string, which Press drops for a method without parameters.
                Press(words[1], rest.Substring(words[1].Length).Trim().Trim('"'));
                break;
            case "slider":
                Slider slider = Named(words[1])?.GetComponent<Slider>();
                if (slider != null)
                {
                    slider.value = Number(words[2]);
                }
                break;
            case "seed":
                UnityEngine.Random.InitState((int)Number(rest));
                break;
            case "show":
                Show(output);
                break;
            default:
                Debug.LogError("No such line: " + line);
                break;
        }
    }

    /// <summary>
    /// A quoted run is one word with its quotes removed, and any other run of non-space characters
    /// is one word: press A.B "x y" gives press, A.B and x y.
    /// </summary>
    static List<string> Words(string line)
    {
        List<string> words = new List<string>();
        foreach (Match m in Regex.Matches(line, "\"([^\"]*)\"|\\S+"))
        {
            words.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Value);
        }
        return words;
    }

    /// <summary>
    /// Invariant culture, so 0.5 reads as a half whatever the machine's locale; text that is not a
    /// number throws FormatException.
    /// </summary>
    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static GameObject Named(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            Debug.LogError("No such object: " + name);
        }
        return go;
    }

    /// <summary>
    /// A UI button: a public method of the scene's component of that type, inactive ones included.
    /// Where the scene wires a Button to the method, the press goes through that Button.
    /// </summary>
    static void Press(string target, string argument)
    {
        // The target is written Type.Method. The first part is matched against the component's
        // short type name and the last part names the method, so A.B.C looks for component A and
        // method C.
        string[] parts = target.Split('.');
        // Objects and their components are searched in order, and the first component of the type
        // ends the search whether or not it has the method.
        foreach (GameObject go in PlayerLoop.Objects)
        {
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c.GetType().Name != parts[0])
                {
                    continue;
                }
                MethodInfo method = c.GetType().GetMethod(parts[parts.Length - 1]);
                if (method == null)
                {
                    Debug.LogError("No such method: " + target);
                    return;
                }
                // A button counts only if its onClick holds this very method. A method wired to no
                // button is called without a check, and a disabled button stops the call.
                Button button = PlayerLoop.Objects.Find(b => b.GetComponent<Button>()?.onClick?.Method == method)?.GetComponent<Button>();
                if (button != null && !button.enabled)
                {
                    Debug.Log("The button is disabled: " + target);
                    return;
                }
                ParameterInfo[] parameters = method.GetParameters();
                object[] args = parameters.Length == 0 ? null : new[] { Argument(parameters[0].ParameterType, argument) };
                try
                {
                    method.Invoke(c, args);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException);
                }
                return;
            }
        }
        Debug.LogError("No such component: " + parts[0]);
    }

    /// <summary>
    /// Ints pass through float and are cut toward zero (2.7 gives 2), floats are parsed, and any
    /// other parameter type gets the text unchanged.
    /// </summary>
    static object Argument(Type type, string text)
    {
        if (type == typeof(int))
        {
            return (int)Number(text);
        }
        return type == typeof(float) ? Number(text) : text;
    }

    /// <summary>
    /// The screen as text: each active object with a Text, SpriteRenderer, Image or played animation.
    /// </summary>
    static void Show(TextWriter output)
    {
        output.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject go in PlayerLoop.Objects)
        {
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            // Only one of the three is shown, in this order: an enabled Text, then an enabled
            // Image, then any SpriteRenderer, which has no enabled check.
            string line = null;
            if (text != null && text.enabled)
            {
                line = "\"" + text.text + "\" " + Colour(text.color);
            }
            else if (image != null && image.enabled)
            {
                line = image.sprite?.name + " " + Colour(image.color);
            }
            else if (sprite != null)
            {
                line = sprite.sprite?.name + " " + Colour(sprite.color);
            }
            // A played animation shows as its state, there being no renderer to show it.
            Animator animator = go.GetComponent<Animator>();
            if (animator != null && animator.state != null)
            {
                line = (line == null ? "" : line + " ") + "playing " + animator.state;
            }
            // A line is built for inactive objects too, but it is printed only when the object is
            // active in its hierarchy.
            if (line != null && go.activeInHierarchy)
            {
                Vector3 p = go.transform.position;
                // For the splash logo this prints logo (6.67, 5.00) logo (1.00, 1.00, 1.00, 1.00):
                // the sprite named logo, in white.
                output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.00}, {2:0.00}) {3}", go.name, p.x, p.y, line));
            }
        }
    }

    static string Colour(Color c)
    {
        // Red, green, blue and alpha, two decimals each, so a Color32 of 50, 234, 50, 255 prints
        // as (0.20, 0.92, 0.20, 1.00).
        return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", c.r, c.g, c.b, c.a);
    }
}
