// The start: does the host's part for the game's scripts. It loads the scene named on the command
// line, then reads lines from standard input (wait SECONDS, call Type.Method [arg], show NAME,
// walk X Y, key space) and after each prints the active scene, the texts on screen and the fog.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static UltimateJoystick held;

    public static void Main(string[] args)
    {
        Application.logMessageReceived += (message, stackTrace, type) =>
            Console.WriteLine(type == LogType.Exception ? "! " + message + " (" + stackTrace.Split('\n')[0].Trim() + ")" : "> " + message);
        Scenes.Register();
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Menu");
        Host.Frame();
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (words.FirstOrDefault())
                {
                    case "wait": Wait(Number(words[1])); break;
                    case "call": Call(words[1], words.Length > 2 ? words[2] : null); break;
                    case "show": UnityEngine.Object.FindObjectsOfType<Transform>(true).First(t => t.name == line.Trim().Substring(4).Trim()).gameObject.SetActive(true); break;
                    case "walk": Walk(Number(words[1]), Number(words[2])); break;
                    case "key": Input.PressKey(KeyCode.Space); Host.Frame(); break;
                    case null: continue;
                    default: Console.WriteLine("? wait SECONDS | call Type.Method [arg] | show NAME | walk X Y | key space"); continue;
                }
            }
            catch (Exception e) when (!(e is OutOfMemoryException))
            {
                Console.WriteLine("? " + (e.InnerException ?? e).Message);
            }
            Show();
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Runs game time frame by frame; when the game loads another scene, the last screen before it is printed too.</summary>
    static void Wait(float seconds)
    {
        float end = Time.time + seconds - 1e-4f;
        while (Time.time < end)
        {
            string scene = SceneManager.GetActiveScene().name, screen = Screen();
            Host.Frame();
            if (SceneManager.GetActiveScene().name != scene) Console.Write(screen);
        }
    }

    /// <summary>What a UI button wired to that public method does, on the first active component of the type; only the store raises a purchase success.</summary>
    static void Call(string target, string argument)
    {
        int dot = target.LastIndexOf('.');
        string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
        if (methodName == "HandleSuccessfulPurchase") throw new InvalidOperationException("a purchase success comes only from the store");
        var component = UnityEngine.Object.FindObjectsOfType<Component>().First(c => c.GetType().Name == typeName);
        var method = component.GetType().GetMethod(methodName);
        var parameters = method.GetParameters();
        var values = parameters.Select(p => p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, argument)
            : Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        if (method.Invoke(component, values) is IEnumerator routine) ((MonoBehaviour)component).StartCoroutine(routine);
    }

    /// <summary>Holds the "Movement" joystick's stick at that offset from its base, hidden or not; walk 0 0 lets go.</summary>
    static void Walk(float x, float y)
    {
        if (held == null) held = UnityEngine.Object.FindObjectsOfType<UltimateJoystick>(true).First(j => j.joystickName == "Movement");
        held.joystick.anchoredPosition = new Vector2(x * held.radius, y * held.radius);
    }

    static void Show() => Console.Write(Screen());

    static string Screen() =>
        "[" + SceneManager.GetActiveScene().name + "]\n" + string.Concat(UnityEngine.Object.FindObjectsOfType<Text>()
            .Where(t => t.enabled && t.text != "").Select(t => "  " + t.text + "\n"))
        + (RenderSettings.fog ? "fog " + RenderSettings.fogColor + " density " + RenderSettings.fogDensity.ToString(CultureInfo.InvariantCulture) + "\n" : "");
}
