// The start: registers the two scenes, loads the main menu and turns typed commands into what
// Unity would deliver to the game's scripts: clicks, keys, frames and contacts.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each simulated frame advances 0.02 s before timeScale is applied; "wait 4.1" runs
    /// Math.Round(4.1 / 0.02) = 205 frames.
    /// </summary>
    const float Step = 0.02f;

    public static void Main()
    {
        // Invariant culture makes float.TryParse read "4.1" with a dot, and makes printed
        // positions, rotations and timeScale use dots, which the tests parse.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        PlayerLoop.AddScene("MainMenu", Scenes.MainMenu);
        PlayerLoop.AddScene("Levels", Scenes.Levels);
        // Index 0 is the first scene added, the main menu.
        PlayerLoop.Load(0);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Command(line.Trim());
    }

    /// <summary>
    /// Inactive objects and anything under an inactive parent are skipped, so hidden panels and
    /// prefabs can't be clicked or hit.
    /// </summary>
    static GameObject OnScreen(string name) => PlayerLoop.objects.Find(o => o.name == name && o.activeInHierarchy);

    static void Command(string line)
    {
        // At most two parts: the command word and everything after it, so "click Level2" gives
        // ["click", "Level2"].
        var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        var arg = words.Length > 1 ? words[1].Trim() : "";
        if (words.Length == 0)
            return;
        if (words[0] == "click")
        {
            var button = OnScreen(arg)?.GetComponent<Button>();
            if (button == null)
                Console.WriteLine($"no button {arg} on screen");
            else if (!button.interactable)
                Console.WriteLine($"{arg} is locked");
            else
            {
                // Try prints an exception from the handler instead of ending the run; the frame
                // after it runs Start, Update, due Invokes and any scene load the click asked for.
                PlayerLoop.Try(button.onClick);
                PlayerLoop.Frame(Step);
            }
        }
        else if (line == "key escape")
        {
            // Frame clears Input.down at its end, so the key is down for exactly one frame.
            Input.down = KeyCode.Escape;
            PlayerLoop.Frame(Step);
        }
        else if (words[0] == "wait" && float.TryParse(arg, out var seconds))
        {
            // A wait whose argument isn't a number never gets here and ends as an unknown command;
            // 0.1 s gives 5 frames.
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
                PlayerLoop.Frame(Step);
        }
        else if (words[0] == "hit")
        {
            var car = GameObject.FindGameObjectWithTag("Player");
            var target = OnScreen(arg);
            if (car == null || target == null)
            {
                Console.WriteLine($"no car and {arg} on screen to hit");
                return;
            }
            // The car's first child is its "Ourcar" collider.
            target.SendMessage("OnTriggerEnter", car.transform.GetChild(0).GetComponent<Collider>());
            // Every script on the target gets both messages and reacts to whichever it implements;
            // then the car's scripts get the target's collider.
            target.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
            car.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
            PlayerLoop.Frame(Step);
        }
        else if (line == "show")
        {
            Console.WriteLine($"== scene {PlayerLoop.sceneName}, timeScale {Time.timeScale}, AudioListener.pause {AudioListener.pause}");
            foreach (var o in PlayerLoop.objects)
                if (o.transform.parent == null)
                    Show(o, "");
        }
        else
            Console.WriteLine("unknown command: " + line);
    }

    // An active object with its texts, a locked button or a kinematic body, its place in the world
    // where it has one, then its active children.
    static void Show(GameObject o, string indent)
    {
        if (!o.activeSelf)
            return;
        var line = indent + o.name;
        if (o.GetComponent<Text>() is Text text)
            line += $" \"{text.text}\"";
        if (o.GetComponent<Button>() is { interactable: false })
            line += " locked";
        if (o.GetComponent<Rigidbody>() is { isKinematic: true })
            line += " kinematic";
        var t = o.transform;
        // Default placement is left out; Start2, for example, prints at (200.00, 0.00, 20.00) with
        // Euler(0, 60, 0) as (0.00, 0.50, 0.00, 0.87).
        if (!t.position.Equals(default(Vector3)) || !t.rotation.Equals(Quaternion.identity))
            line += $" at {t.position} {t.rotation}";
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i).gameObject, indent + "  ");
    }
}
