// The start: does Unity's part for the menu scripts. It builds the Loading and Menu scenes, loads Loading
// (which loads Menu), then reads commands from standard input, one a line, and prints the screen after each.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// The help text shown at start and after an unknown command. Command splits a line on spaces:
    /// the first word picks the case and the second word is its argument.
    /// </summary>
    public const string Commands = "open PAGE | back PAGE | claim | jump | hit | load SCENE | wait SECONDS";

    public static void Main()
    {
        // Register has to run before Load, because Host.Load calls the scene's builder straight
        // from its dictionary and would throw on a name that was never registered.
        Register();
        Host.Load("Loading");
        Console.WriteLine(Loading());
        Console.WriteLine("Commands: " + Commands + "; pages: " + string.Join(", ", Enum.GetNames(typeof(Pages))));
        string line;
        // ReadLine gives null at the end of input, which ends the loop.
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(Command(line));
    }

    public static void Register()
    {
        Host.Register("Loading", BuildLoading);
        Host.Register("Menu", BuildMenu);
    }

    /// <summary>Runs the frames of a load and the first of the scene loaded, showing the loading text of each, then the screen.</summary>
    public static string Loading()
    {
        StringBuilder shown = new StringBuilder();
        // The loop runs Host.loadFrames + 1 = 11 steps: ten for the load to reach its switch, and
        // one more for the first frame of the scene it loads.
        for (int frame = 0; frame <= Host.loadFrames; frame++)
        {
            Host.Step();
            LevelProgress progress = Host.Find<LevelProgress>();
            // The Menu scene builds no LevelProgress, so frames that run after the switch add no
            // loading line.
            if (progress != null) shown.AppendLine(progress.loadingText.text);
        }
        return shown + Host.Screen();
    }

    public static string Command(string line)
    {
        // RemoveEmptyEntries keeps repeated spaces from making empty words. An empty line gives no
        // words, so FirstOrDefault is null and the default case answers.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string name = words.Length > 1 ? words[1] : "";
        // This is looked up for every command. It is null when the current scene has no page with
        // that name, as in the Loading scene, or when there is no argument, since no Pages name is
        // empty.
        ForMenuAnimations page = Host.FindAll<ForMenuAnimations>().FirstOrDefault(p => p._page.ToString() == name);
        switch (words.FirstOrDefault())
        {
            // SetActive comes first, so Host.Refresh runs the page's Awake and OnEnable before
            // PlayAnimations is called.
            case "open" when page != null:
                page.gameObject.SetActive(true);
                page.PlayAnimations(false);
                break;
            case "back" when page != null:
                page.PlayAnimations(true);
                break;
            // These cases are reached only when the guards above fail, which means the named page
            // is not in this scene.
            case "open":
            case "back":
                return "No page " + name + " in this scene.";
            case "claim":
                // The null-conditional call makes claim a no-op outside the Menu scene, and the
                // screen is still printed.
                Host.Find<WelcomeBonus>()?.Claim();
                break;
            case "jump":
                // Host.Call finds the method by name and skips behaviours that lack it, so a
                // missing handler prints the screen unchanged.
                Host.Find<MenuCharacter>()?.gameObject.SendMessage("Onjump");
                break;
            case "hit":
                Host.Find<MenuCharacter>()?.gameObject.SendMessage("HitParticleOnFlipHit");
                break;
            // With no scene name this falls through to the default case. Otherwise it sets the
            // static target before the Loading scene is rebuilt.
            case "load" when name != "":
                LevelProgress.loadLevelName = name;
                Host.Load("Loading");
                return Loading();
            // InvariantCulture lets "1.5" parse in any locale. Host.Run steps while its counter is
            // below the given seconds: "wait 1" is 32 steps of 1/32 s, and "wait 0.1" is 4 steps.
            case "wait" when float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Host.Run(seconds);
                break;
            default:
                return "Unknown command: " + line + ". Commands: " + Commands;
        }
        return Host.Screen();
    }

    /// <summary>
    /// The parent is set before localPosition. The parent setter keeps the world origin, and the
    /// next line then overwrites that, so x and y end up relative to the parent.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x, float y)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    static T Add<T>(string name, Transform parent, float x, float y) where T : Component, new()
    {
        return Make(name, parent, x, y).AddComponent<T>();
    }

    static GameObject Label(string name, Transform parent, float x, float y, string text)
    {
        Text label = Add<Text>(name, parent, x, y);
        label.text = text;
        return label.gameObject;
    }

    /// <summary>
    /// Host.Load calls this with building set, so Awake and OnEnable of the components added here
    /// wait until every field below is filled.
    /// </summary>
    static void BuildLoading()
    {
        LevelProgress progress = Add<LevelProgress>("Loading", null, 0, 0);
        progress.loadingBG = Add<Image>("background", progress.transform, 0, 0);
        progress.ProgressBar = Add<Image>("progress bar", progress.transform, 0, -300);
        progress.loadingText = Label("loading text", progress.transform, 0, -250, "Loading").GetComponent<Text>();
        // The art is missing: blank placeholder sprites.
        progress._images = Enumerable.Range(1, 3).Select(i => new Sprite { name = "blank background " + i }).ToArray();
        // Every hint starts hidden.
        progress.textDisplay = Enumerable.Range(1, 3).Select(i => Label("hint " + i, progress.transform, 0, 250, "Hint " + i)).ToArray();
        foreach (GameObject hint in progress.textDisplay)
            hint.SetActive(false);
    }

    static void BuildMenu()
    {
        MenuManager manager = Add<MenuManager>("MenuManager", null, 0, 0);
        manager.hitParticles = Add<ParticleSystem>("hit particles", manager.transform, 0, 0);
        // The popup is a root object rather than a page's child, so hiding a page leaves it
        // untouched. Only the Upgrades page is given it.
        GameObject upgradePopUp = Label("upgrade popup", null, 0, 0, "Upgrade popup");
        upgradePopUp.SetActive(false);
        // Each value of Pages gets one page object, named by its value, which is the name the open
        // and back commands match.
        foreach (Pages kind in Enum.GetValues(typeof(Pages)))
        {
            ForMenuAnimations page = Add<ForMenuAnimations>(kind.ToString(), null, 0, 0);
            page._page = kind;
            page.title = Add<Image>("title", page.transform, 0, 300);
            page.titleBG = Add<Image>("title background", page.transform, 0, 300);
            page.bgBoard = Add<Image>("board", page.transform, 0, 0);
            page.bgBoard.gameObject.AddComponent<Animator>();
            page.downBar = Add<Image>("bottom bar", page.transform, 0, -400).gameObject;
            // The Menu page gets 14 buttons and every other page gets 3. They are stacked 40 apart
            // from y 200 down, so button 13 sits at 200 - 520 = -320.
            page.buttons = Enumerable.Range(0, kind == Pages.Menu ? 14 : 3).Select(i => Add<Image>("button " + i, page.transform, 0, 200 - 40 * i).gameObject).ToArray();
            page.texts = Enumerable.Range(1, 2).Select(i => Label("text " + i, page.transform, 0, -200 - 50 * i, kind + " text " + i)).ToArray();
            if (kind == Pages.Upgrades) page.UpgaradePopUp = upgradePopUp;
            // All pages start inactive until opened by command.
            page.gameObject.SetActive(false);
        }
        WelcomeBonus bonus = Add<WelcomeBonus>("WelcomeBonus", null, 0, 0);
        bonus.WelcomeObj = Label("welcome popup", bonus.transform, 0, 0, "Welcome bonus: 500 (claim)");
        bonus.WelcomeObj.SetActive(false);
        // The holder sits at (2, -1) and the character at local x 1 under it, so its world
        // position is (3, -1, 0).
        Add<MenuCharacter>("character", Make("character holder", null, 2, -1).transform, 1, 0);
    }
}
