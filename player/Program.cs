using System;
using System.Globalization;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the menu, then reads one command a line from standard input and runs frames
/// (see README). Everything printed goes to standard output as it happens.
/// </summary>
public static class Program
{
    public static void Main()
    {
        EngineHost.echo = true;
        Start("PlayerPrefs.txt", Environment.TickCount);
        string line;
        while ((line = Console.ReadLine()) != null && Run(line)) { }
    }

    /// <summary>Starts the game on the menu, with PlayerPrefs kept in prefsFile.</summary>
    public static void Start(string prefsFile, int seed)
    {
        EngineHost.Reset(prefsFile, seed);
        Levels.Register();
        Application.LoadLevel(0);
        EngineHost.Step();
    }

    /// <summary>Runs one command; false once the game has ended.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "wait":
                for (int n = (int)Math.Round(Number(words[1]) * 60); n > 0 && !EngineHost.quit; n--) EngineHost.Step();
                break;
            case "press":
                Button button = EngineHost.SceneObjects.Where(g => g.name == words[1]).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
                if (button == null)
                    EngineHost.Print("no button " + words[1] + " on screen");
                else
                {
                    button.onClick.Invoke();
                    Frames();
                }
                break;
            case "tap":
                EngineHost.Touch(Number(words[1]), Number(words[2]));
                Frames();
                break;
            case "back":
                EngineHost.Key(KeyCode.Escape);
                Frames();
                break;
            case "screen":
                Show();
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                EngineHost.Print("commands: wait S, press NAME, tap X Y, back, screen, quit");
                break;
        }
        return !EngineHost.quit;
    }

    // The frame that takes the input, and one more, in which a level it asked for is loaded.
    static void Frames()
    {
        EngineHost.Step();
        EngineHost.Step();
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // The level, score and lives, what is on screen, the ads, and each insect in view in pixels.
    static void Show()
    {
        EngineHost.Print("level " + Application.loadedLevel + (Application.loadedLevel == 1 ? ", score " + gameManager.scoreValue + ", lives " + lowerScreenCollder.health : ""));
        foreach (GameObject go in EngineHost.SceneObjects)
        {
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            AudioSource audio = go.GetComponent<AudioSource>();
            if (text != null) EngineHost.Print("  " + go.name + ": \"" + text.text + "\"");
            if (image != null) EngineHost.Print("  " + go.name + (image.overrideSprite != null ? " [" + image.overrideSprite.name + "]" : ""));
            if (audio != null) EngineHost.Print("  " + go.name + " sound " + (audio.enabled ? "on" : "off"));
            if (go.GetComponent<SpriteRenderer>() == null) continue;
            Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
            if (p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
                EngineHost.Print(string.Format(CultureInfo.InvariantCulture, "  {0} {1} at {2:0} {3:0}", go.tag, go.name, p.x, p.y));
        }
        EngineHost.Print("  banner ad " + (BannerView.Showing ? "shown" : "hidden"));
    }
}
