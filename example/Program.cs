/*
 * Reads lines from standard input and carries each one out against the running scenes. Failures
 * are reported without stopping the loop. Command splits a line into words and dispatches it: send
 * calls a component method through reflection, touch and wait advance Host's frames, and show
 * prints state through Text.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: builds the scenes, loads Menu and runs its frames, and hands the typed commands to the
/// scripts: send OBJECT METHOD [VALUE], touch BUTTON, wait SECONDS, show NAME.
/// </summary>
public static class Program
{
    /// <summary>
    /// NonPublic is included so that Send also finds a private method's parameter type.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Main()
    {
        Scenes.Start("Menu");
        string line;
        // The loop ends when Application.Quit sets Host.Quitted, or when input runs out and
        // ReadLine returns null.
        while (!Host.Quitted && (line = Console.ReadLine()) != null)
        {
            try
            {
                // A command with too few words throws on its index, and that, like any parse
                // failure, is caught and printed as an error line.
                Command(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    /// <summary>One typed command; the tests drive the game through it too.</summary>
    public static void Command(string line)
    {
        // RemoveEmptyEntries allows several spaces between words; a blank line yields no words, so
        // FirstOrDefault gives null.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "send": Send(GameObject.Find(words[1]), words[2], words.Length > 3 ? words[3] : null); break;
            // Host.Run(0.04f) runs two 0.02 s frames: the button reads down in the first and up in
            // the second.
            case "touch": bTouch.Touch(words[1]); Host.Run(0.04f); break;
            // Invariant culture keeps the dot as the decimal point; "wait 1" runs 50 frames.
            case "wait": Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
            case "show": Show(words[1]); break;
            case null: break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
    }

    /// <summary>The value is read as the type of the method's parameter; one that text can't give gets a new one.</summary>
    static void Send(GameObject target, string method, string text)
    {
        // The first one-parameter method with that name, across all components, decides how the
        // text is read; if there is none, the message goes without a value.
        Type type = target.GetComponents<Component>()
            .SelectMany(c => c.GetType().GetMethods(Members))
            .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == 1)?.GetParameters()[0].ParameterType;
        if (type == null)
            target.SendMessage(method);
        else if (text == null)
            target.SendMessage(method, Activator.CreateInstance(type));
        else if (type == typeof(Vector2))
            target.SendMessage(method, new Vector2(Number(text.Split(',')[0]), Number(text.Split(',')[1])));
        else if (type == typeof(Transform))
            target.SendMessage(method, target.transform.FindChild(text));
        else
            target.SendMessage(method, Convert.ChangeType(text, type, CultureInfo.InvariantCulture));
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>An object's position and its components' public fields, or a class's public static members.</summary>
    static void Show(string name)
    {
        GameObject shown = GameObject.Find(name);
        if (shown != null)
        {
            Console.WriteLine(name + " at " + shown.transform.position);
            // Transform is skipped because the position line already covers it; only public
            // instance fields are listed.
            foreach (Component component in shown.GetComponents<Component>().Where(c => !(c is Transform)))
                Console.WriteLine("  " + component.GetType().Name + string.Concat(component.GetType().GetFields()
                    .Where(f => f.Name != "gameObject").Select(f => " " + f.Name + "=" + Text(f.GetValue(component)))));
            return;
        }
        // Reached only when no object has that name; looks for a type with that simple name in the
        // game's assembly.
        Type type = typeof(Host).Assembly.GetTypes().FirstOrDefault(t => t.Name == name);
        if (type == null)
            Console.WriteLine("nothing named " + name);
        else
            Console.WriteLine(name + string.Concat(type.GetMembers(BindingFlags.Static | BindingFlags.Public)
                .Select(m => m is FieldInfo f ? " " + f.Name + "=" + Text(f.GetValue(null))
                    : m is PropertyInfo p && p.CanRead ? " " + p.Name + "=" + Text(p.GetValue(null)) : "")));
    }

    /// <summary>
    /// string is tested before IEnumerable, or text would print as a list of characters; lists
    /// recurse, and Unity objects show their name, or their type name when the name is null.
    /// </summary>
    static string Text(object value) =>
        value is string text ? "\"" + text + "\""
        : value is IEnumerable list ? "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]"
        : value is UnityEngine.Object unity ? unity.name ?? unity.GetType().Name
        : value is IFormattable number ? number.ToString(null, CultureInfo.InvariantCulture)
        : value?.ToString() ?? "null";
}
