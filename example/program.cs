/*
 * Main points PlayerPrefs at the file named by the first argument, registers the scenes, and loads
 * the scene named by the second argument (or build index 0) before it reads any command. Only
 * wait, escape and rightclick advance frames through Host. Click and press act at once on the
 * current objects, so anything they leave to Update or to coroutines happens on the next frame.
 * The screen command only reads state. Reading stops as soon as a frame sets Host.quit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the game as Unity would: loads a scene, then reads one command a line (wait S, click NAME [N],
/// press TYPE.METHOD [ARG], escape, rightclick, screen [NAME]) until the input ends or the game quits.
/// </summary>
public static class program
{
    public static void Main(string[] args)
    {
        // The path setter drops the cached values, so keys are read from this file on first use.
        // It must come before any scene loads, because userRank reads PlayerPrefs in Awake during
        // Host.load.
        PlayerPrefs.path = args.Length > 0 ? args[0] : "PlayerPrefs.txt";
        // Host.load looks scenes up in the list that register fills, so registering has to come
        // first.
        scenes.register();
        if (args.Length > 1)
        {
            Host.load(args[1]);
        }
        else
        {
            Host.load(0);
        }
        string line;
        // Host.quit is checked before ReadLine, so no more input is consumed once the game has
        // quit.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            // Empty entries are removed, so repeated or leading spaces still give the command in
            // words[0].
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            switch (words[0])
            {
                case "wait":
                    // The invariant culture makes "0.5" parse the same in every locale. Host.run
                    // then rounds seconds divided by the 0.02 step, so "wait 0.5" runs 25 frames
                    // and "wait 1" runs 50.
                    Host.run(double.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "click":
                    // N is 1-based and defaults to 1, so "click Circle 2" targets the second
                    // active object named Circle.
                    click(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
                    break;
                case "press":
                    press(words[1], words.Length > 2 ? words[2] : null);
                    break;
                case "escape":
                    // The key goes down for a single frame.
                    Host.hold(KeyCode.Escape);
                    break;
                case "rightclick":
                    // Button 1 is the right mouse button in Unity's numbering (0 is left). It is
                    // seen for one frame.
                    Host.pressMouse(1);
                    break;
                case "screen":
                    // An empty prefix matches every name, because StartsWith("") is true.
                    screen(words.Length > 1 ? words[1] : "");
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
    }

    static void click(string name, int place)
    {
        // Host.objects keeps creation order, so the numbering follows the order in which the scene
        // built its objects, counting only active ones.
        List<GameObject> named = Host.objects.Where(g => g.activeInHierarchy && g.name == name).ToList();
        // A place of 0, or one past the count, prints a message. For example, "click Circle 3"
        // with two active Circles does nothing else.
        if (place < 1 || place > named.Count)
        {
            Console.WriteLine("no active object " + name + " " + place);
            return;
        }
        // No frame is run here. The click's handlers run now, and the next wait shows what they
        // started.
        Host.click(named[place - 1]);
    }

    /// <summary>Calls a public method of the first active TYPE, as a UI button's On Click does.</summary>
    static void press(string call, string argument)
    {
        string[] parts = call.Split('.');
        // The match is on the runtime class name without a namespace, and the first active
        // behaviour in creation order wins.
        MonoBehaviour target = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == parts[0]);
        // GetMethod with no flags finds only public methods, so a private handler or an unknown
        // type both end in the message below.
        MethodInfo method = target == null ? null : target.GetType().GetMethod(parts[1]);
        if (method == null)
        {
            Console.WriteLine("no active " + call);
            return;
        }
        object[] values = new object[0];
        if (argument != null)
        {
            // The converter of the method's first parameter turns the text into its type, for
            // example "3" into 3 for an int parameter. IsValid rejects text that type cannot take.
            TypeConverter converter = TypeDescriptor.GetConverter(method.GetParameters()[0].ParameterType);
            if (!converter.IsValid(argument))
            {
                Console.WriteLine(call + " cannot take " + argument);
                return;
            }
            // An invariant conversion matches wait's parsing, so decimals use a dot.
            values = new object[] { converter.ConvertFromInvariantString(argument) };
        }
        // DoNotWrapExceptions lets an exception from the game method surface as itself rather than
        // as TargetInvocationException. Nothing here catches it, so it ends Main.
        method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, values, null);
    }

    /// <summary>A plain stand-in for Unity's renderer: what each shown part holds, a line an object.</summary>
    static void screen(string prefix)
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        // The same active-object list and order as click is used, so the number printed for a
        // duplicate name is the N that click expects.
        List<GameObject> shown = Host.objects.Where(g => g.activeInHierarchy).ToList();
        foreach (GameObject g in shown.Where(g => g.name.StartsWith(prefix)))
        {
            var parts = new List<string>();
            Text text = g.GetComponent<Text>();
            if (text != null)
            {
                parts.Add("text \"" + text.text + "\" " + text.color + " size " + text.fontSize);
            }
            Image image = g.GetComponent<Image>();
            if (image != null)
            {
                // A disabled Image is still listed, marked " disabled".
                parts.Add("image " + (image.sprite == null ? "none" : image.sprite.name) + " " + image.color + (image.enabled ? "" : " disabled"));
            }
            Button button = g.GetComponent<Button>();
            if (button != null)
            {
                parts.Add(button.interactable ? "interactable" : "not interactable");
            }
            Toggle toggle = g.GetComponent<Toggle>();
            if (toggle != null)
            {
                parts.Add("isOn " + toggle.isOn);
            }
            AudioSource audio = g.GetComponent<AudioSource>();
            if (audio != null)
            {
                parts.Add("played " + audio.plays);
            }
            Animator animator = g.GetComponent<Animator>();
            if (animator != null)
            {
                // Bools set to false and ints equal to 0 are left out. An int shows its value;
                // true bools and triggers show only their name. For example, {Open=true, Stage=2,
                // Shut=false} prints "animator Open Stage=2".
                parts.Add("animator" + string.Concat(animator.values.Where(p => !(p.Value is false) && !(p.Value is 0)).Select(p => " " + p.Key + (p.Value is int ? "=" + p.Value : ""))));
            }
            // An object with none of these parts, such as a bare "withStripes", prints nothing.
            if (parts.Count > 0)
            {
                List<GameObject> same = shown.Where(o => o.name == g.name).ToList();
                // Two active objects named Circle print as "Circle 1" and "Circle 2", while a
                // unique name prints alone.
                string label = same.Count > 1 ? g.name + " " + (same.IndexOf(g) + 1) : g.name;
                Console.WriteLine(label + ": " + string.Join("; ", parts));
            }
        }
    }
}
