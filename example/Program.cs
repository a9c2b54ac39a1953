// The start: plays the Unity editor's part. It builds the scene the editor would load, with the
// real scripts, and runs one frame of 0.1 s per command line, printing what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main() => Run(Console.In, Console.Out);

    /// <summary>Builds the scene anew and runs the commands read from input.</summary>
    public static void Run(TextReader input, TextWriter output)
    {
        // Routes Console output to the same writer, so the stubs' print calls and
        // AudioSource.PlayOneShot's "sound:" lines appear among the screens.
        Console.SetOut(output);
        Host.Clear();
        // Host.Clear empties the scene and coroutines and resets time, but Book.foundPages is
        // static and must be reset here, or a previous run's count would carry over.
        Book.foundPages = 1;

        var player = new GameObject("Player") { tag = "Player" };
        // This collider is what the enter and leave commands pass with their trigger messages.
        var playerCollider = player.AddComponent<Collider>();

        // The MainCamera tag is how Camera.main finds this camera.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        var orbit = camera.AddComponent<mouseOrbit>();
        orbit.focus = player.transform;
        orbit.distance = 5;
        orbit.xSensitivity = orbit.ySensitivity = 1;
        orbit.YUpperLimit = 1.4f;
        orbit.YLowerLimit = -0.5f;
        // Bit 8 is the only bit in the mask, and the wall is the only layer-8 object with a
        // Collider, so Physics.Linecast can hit only it. Its box spans x and y from -2 to 2 and z
        // from 3.5 to 4.5.
        orbit.autoCorrectionMask = 1 << 8;
        var wall = new GameObject("wall") { layer = 8 };
        wall.AddComponent<Collider>();
        wall.transform.position = new Vector3(0, 0, 4);
        wall.transform.localScale = new Vector3(4, 4, 1);

        var thoughtText = new GameObject("Thought").AddComponent<Text>();
        var thought = thoughtText.gameObject.AddComponent<Thought>();
        thought.text = thoughtText;
        thought.audioSource = thoughtText.gameObject.AddComponent<AudioSource>();
        thought.soundClips = new[] { new AudioClip { name = "whisper" }, new AudioClip { name = "sigh" } };

        var inventory = new GameObject("Inventory") { tag = "Inventory" }.AddComponent<Inventory>();
        inventory.panel = new GameObject("panel");
        inventory.panel.SetActive(false);
        inventory.inventoryItems = new Inventory.items[4];
        // Each button sits on its own child of the panel, with its label on a child of that, so
        // Screen reaches the label through GetComponentInChildren.
        inventory.inventoryButtons = Enumerable.Range(0, 4).Select(i => Child<Button>("slot " + i, inventory.panel)).ToArray();
        foreach (var button in inventory.inventoryButtons) Child<Text>("label", button.gameObject);
        inventory.flashLight = inventory.gameObject.AddComponent<Light>();
        inventory.flashLight.enabled = false;

        var book = new GameObject("Book").AddComponent<Book>();
        book.pageText = new[] { Child<Text>("left page", book.gameObject), Child<Text>("right page", book.gameObject) };
        book.pageNumberText = new[] { Child<Text>("left number", book.gameObject), Child<Text>("right number", book.gameObject) };
        book.gameObject.SetActive(false);
        inventory.book = book;

        var prompts = new List<(string item, GameObject prompt)>();
        // The six items get itemType 0 for the pages, 1 for the book and 2 for the flashlight.
        // Each prompt is a child of its item, so it leaves Host.objects when the item is
        // destroyed.
        foreach (var (name, type) in new[] { ("page1", 0), ("page2", 0), ("page3", 0), ("page4", 0), ("book", 1), ("flashlight", 2) })
        {
            var item = new GameObject(name);
            item.AddComponent<ItemTrigger>().itemType = type;
            prompts.Add((name, Child<RectTransform>("prompt", item).gameObject));
        }
        new GameObject("zone").AddComponent<ThoughtTrigger>().text = "It is so dark in here... I need some light.";

        // This first frame runs Start on every script before the opening screen.
        Host.Frame(0.1f);
        output.WriteLine(Screen());
        for (string line; (line = input.ReadLine()) != null;)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // arg is set only on two-word lines; target is the first object with that name, or
            // null.
            string arg = words.Length == 2 ? words[1] : null;
            var target = Host.objects.Find(o => o.name == arg);
            KeyCode? key = null;
            float mouseX = 0, mouseY = 0;
            double frames = 1;
            switch (words.FirstOrDefault())
            {
                // Enum.TryParse also accepts numbers, so IsDefined rejects a number that names no
                // key; names other than E, F and Q fail, as "key X" does.
                case "key" when Enum.TryParse(arg, out KeyCode k) && Enum.IsDefined(k): key = k; break;
                case "mouse" when words.Length == 3 && Number(words[1], out mouseX) && Number(words[2], out mouseY): break;
                // The action runs before the frame, so that frame's Update already sees its
                // effect.
                case "enter" when target != null: target.SendMessage("OnTriggerEnter", playerCollider); break;
                case "leave" when target != null: target.SendMessage("OnTriggerExit", playerCollider); break;
                case "click" when int.TryParse(arg, out int slot) && slot >= 0 && slot < inventory.inventoryItems.Length: inventory.Click(slot); break;
                case "next" when words.Length == 1: book.turnPage(true); break;
                case "prev" when words.Length == 1: book.turnPage(false); break;
                case "close" when words.Length == 1:
                    book.gameObject.SetActive(false);
                    inventory.setTimeScale(1);
                    break;
                // Ten frames per second: "wait 11" runs 110 frames, and "wait 0.04" rounds to zero
                // frames and only prints the screen.
                case "wait" when Number(arg, out float seconds) && seconds >= 0: frames = Math.Round(seconds * 10); break;
                // A rejected line runs no frame and prints no screen, only this message.
                default: output.WriteLine($"\"{line}\" is not a command"); continue;
            }
            // The key and mouse values are held for every frame of the command. Each frame adds
            // 0.1 s times Time.timeScale of game time, so while the scale is 0 a wait passes no
            // game time.
            for (int i = 0; i < frames; i++) Host.Frame(0.1f, key, mouseX, mouseY);
            output.WriteLine(Screen());
        }

        // One line of what the screen shows; a slot in brackets can't be clicked, [] is a blank page.
        string Screen()
        {
            var parts = new List<string> { $"thought \"{thoughtText.text}\"" };
            if (inventory.panel.active)
                parts.Add("panel " + string.Join(" ", inventory.inventoryButtons.Select(b => string.Format(b.interactable ? "[{0}]" : "[({0})]", b.GetComponentInChildren<Text>().text))));
            // A prompt is listed only while its own flag is active and its object is still in the
            // scene, which drops the prompts of destroyed items.
            var shown = prompts.Where(p => p.prompt.active && Host.objects.Contains(p.prompt)).Select(p => p.item).ToList();
            parts.Add("prompts " + (shown.Count > 0 ? string.Join(" ", shown) : "none"));
            if (book.gameObject.active)
                parts.Add("book " + string.Join(" ", Enumerable.Range(0, 2).Select(i => string.IsNullOrEmpty(book.pageNumberText[i].text) ? "[]"
                    : $"[{book.pageNumberText[i].text}: {string.Join(" ", book.pageText[i].text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Take(3))}]")));
            parts.Add("light " + (inventory.flashLight.enabled ? "on" : "off"));
            var position = orbit.transform.position;
            // Invariant formatting keeps the decimal point a dot on any culture, so tests can
            // match these numbers.
            parts.Add(FormattableString.Invariant($"time {Time.timeScale} | camera ({position.x:0.00}, {position.y:0.00}, {position.z:0.00})"));
            return string.Join(" | ", parts);
        }
    }

    /// <summary>
    /// NumberStyles.Float with the invariant culture reads "-0.5" and "1e1" the same on every
    /// machine and refuses "1,5".
    /// </summary>
    private static bool Number(string text, out float value) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    private static T Child<T>(string name, GameObject parent) where T : Component, new()
    {
        var child = new GameObject(name);
        var component = child.AddComponent<T>();
        // The component is added before parenting, so when T is a RectTransform it has already
        // replaced the object's own Transform and is the one recorded among the parent's children.
        child.transform.SetParent(parent.transform);
        return component;
    }
}
