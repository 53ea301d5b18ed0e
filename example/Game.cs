// The start: it does the engine's part for the game's scenes and hands the player's input to them,
// one command a line from standard input (README.md lists the commands).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game from text: Main hands each input line to run, which turns it into engine frames,
/// simulated input or direct calls, and show prints what the player would see.
/// </summary>
public static class Game
{
    // What each named button calls when clicked, as set in the inspector.
    public static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
    // The canvas that each text is drawn on: a text shows while its canvas is open.
    public static readonly Dictionary<Text, Canvas> drawnOn = new Dictionary<Text, Canvas>();

    /// <summary>
    /// Reads until end of input, when ReadLine returns null, and echoes each line with a "&gt; "
    /// prefix before running it, so the output reads as a transcript of commands and what they
    /// printed.
    /// </summary>
    static void Main()
    {
        // Must come before any command, so that the scenes are registered and Splash is open;
        // restart reopens Splash the same way.
        start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            run(line);
        }
    }

    public static void start()
    {
        Scenes.register();
        Engine.loadScene("Splash");
    }

    public static void run(string line)
    {
        // Empty entries are dropped, so "  key   Escape " gives two words; words past the ones a
        // command reads are ignored.
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines whose first word starts with # do nothing.
        if (words.Length == 0 || words[0].StartsWith("#"))
            return;
        switch (words[0])
        {
            case "wait":
                // Converts seconds to whole frames. With a frame time of 0.5, "wait 1.25" gives
                // 2.5, which Math.Round takes to the even 2, so two frames run; zero or negative
                // waits run none.
                for (int frames = (int)Math.Round(number(words[1]) / Engine.frameTime); frames > 0; frames--)
                    Engine.frame();
                break;
            case "key":
                // The word must match a KeyCode member name exactly, or Enum.Parse throws.
                Engine.pressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                Engine.frame();
                Engine.frame();
                break;
            case "move":
                GameObject.Find("Joystick").GetComponent<CNAbstractController>().moveFinger(number(words[1]), number(words[2]));
                Engine.frame();
                break;
            case "lift":
                GameObject.Find("Joystick").GetComponent<CNAbstractController>().liftFinger();
                Engine.frame();
                break;
            case "enter":
                // The miner touches the collider of an object found by tag, so the word is a tag
                // such as GunungAkik, not an object name.
                Engine.touch(GameObject.Find("Miner"), GameObject.FindWithTag(words[1]).GetComponent<Collider>());
                break;
            case "leave":
                Engine.untouch(GameObject.Find("Miner"), GameObject.FindWithTag(words[1]).GetComponent<Collider>());
                break;
            case "click":
                // Names registered by Scenes are called straight from Game.buttons; any other name
                // gets an OnPointerClick message with an empty PointerEventData.
                if (buttons.ContainsKey(words[1]))
                    buttons[words[1]]();
                else
                    GameObject.Find(words[1]).SendMessage("OnPointerClick", new UnityEngine.EventSystems.PointerEventData());
                break;
            case "slide":
                GameObject.Find(words[1]).GetComponent<Slider>().value = number(words[2]);
                break;
            case "drag":
                // Unlike click, drag needs a registered entry, which it calls after moving the
                // RectTransform; Scenes registers ScrollContent for this.
                GameObject.Find(words[1]).GetComponent<RectTransform>().anchoredPosition = new Vector2(number(words[2]), number(words[3]));
                buttons[words[1]]();
                break;
            case "send":
                // A fourth word is parsed as an int argument; without one the message carries
                // null.
                GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? (object)int.Parse(words[3]) : null);
                break;
            case "seed":
                // Seeding UnityEngine.Random makes later draws, such as the rarity roll in
                // Gems.getGems, repeat from run to run.
                UnityEngine.Random.InitState(int.Parse(words[1]));
                break;
            case "restart":
                Engine.quit();
                Engine.loadScene("Splash");
                break;
            case "show":
                show();
                break;
            default:
                // An unknown command throws out of run and ends Main's read loop.
                throw new ArgumentException("unknown command: " + line);
        }
    }

    static float number(string word)
    {
        // Invariant culture makes "0.5" parse the same on every locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void show()
    {
        StatusGame s = SaveManager.status;
        // The held item prints as nothing, junk, or a gem with its catalogue index, rarity and
        // state, where a null state prints as rough.
        Console.WriteLine("money " + s.money + "  diamond " + s.diamond + "  level " + s.level + "  exp " + s.currentExp + "/" + s.targetExp
            + "  stamina " + s.stamina + "/" + s.maxStamina + "  holding " + (!Player.isHaveSomething ? "nothing" : !Player.isHoldingGems ? "junk"
                : "gem " + Player.gemsInHand.indexGemData + " (" + Player.gemsInHand.gemData.status + ", " + (Player.gemsInHand.gemData.state ?? "rough") + ")")
            + "  goals " + s.totalGoals + "/42  intro " + (s.isIntroFinished ? "finished" : "running"));
        GameObject miner = GameObject.Find("Miner");
        if (miner != null)
            Console.WriteLine("  miner at " + miner.transform.position + ", animation " + GameObject.Find("Hero").GetComponent<Animator>().GetInteger("index"));
        foreach (Canvas canvas in UnityEngine.Object.FindObjectsOfType<Canvas>())
            if (canvas.enabled)
                Console.WriteLine("  open " + canvas.gameObject.name);
        Canvas on;
        // A text prints when enabled, non-empty, and either absent from drawnOn or on an enabled
        // canvas, so texts not made through Scenes.text are never hidden by a closed canvas.
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            if (text.enabled && text.text != "" && !(drawnOn.TryGetValue(text, out on) && !on.enabled))
                Console.WriteLine("  " + text.gameObject.name + ": " + text.text);
        // A TextMesh counts as visible while its renderer's material colour has alpha above zero.
        foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>())
            if (text.text != "" && text.GetComponent<MeshRenderer>().material.color.a > 0)
                Console.WriteLine("  " + text.gameObject.name + ": " + text.text);
    }
}
