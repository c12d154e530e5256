// The example host: it does the engine's part for the game on the stand-in engine in stubs/.
// It builds the game's six scenes in code (no scene files; art is a blank placeholder), loads the
// main menu, and plays the steps typed on standard input, printing the screen after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// One skin object, handed to the villainSkin field of every script that takes one in the
    /// scenes built below.
    /// </summary>
    static readonly GUISkin skin = new GUISkin();

    public static void Main()
    {
        Register();
        // LoadLevel only records the name. The first Host.Frame then looks the name up among the
        // builders that Register put in Host.scenes, builds and wakes the scene and runs one
        // frame. Register must therefore come first, and the menu prints as it stands after that
        // frame.
        Application.LoadLevel(globalVars.menuLevel);
        Host.Frame();
        Print();
        string line;
        // The loop ends at the end of standard input, or once a script has called
        // Application.Quit, which sets Host.quit.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            // A non-null answer means the line was refused before any frame ran, so only the
            // reason is printed and not the screen.
            var why = Step(line);
            if (why != null) Console.WriteLine(why);
            else Print();
        }
    }

    static T Add<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

    /// <summary>
    /// The template is built with inScene false, so it stays out of Host.objects, and both its tag
    /// and its name are the tag. Instantiate copies its components member by member, so every copy
    /// has a Collider for touch to find and a scoring whose explo is this same template.
    /// </summary>
    static Transform Prefab(string tag, ParticleSystem explo)
    {
        var kitty = new GameObject(tag, false) { tag = tag };
        kitty.AddComponent<Collider>();
        kitty.AddComponent<scoring>().explo = explo;
        return kitty.transform;
    }

    /// <summary>
    /// Each builder runs inside Host's scene load, after the previous scene's objects are cleared,
    /// and every object it creates then gets Awake and Main; names match ignoring case.
    /// </summary>
    public static void Register()
    {
        Host.scenes[globalVars.menuLevel] = () =>
        {
            var menu = Add<mainMenu>("Menu");
            menu.villainSkin = skin;
            menu.displayName = Add<GUIText>("displayName");
            menu.displayScore = Add<GUIText>("displayScore");
            Add<lightBehaviour>("Intro");
        };
        Host.scenes[globalVars.level1] = () =>
        {
            var talk = Add<talkToMe>("Conscience");
            talk.villainSkin = skin;
            talk.displayName = Add<GUIText>("displayName");
            Add<fullscreen>("Fullscreen").villainSkin = skin;
        };
        Host.scenes[globalVars.level2] = () =>
        {
            // The bullet is a child of Body, so it follows Body's position, which Host moves each
            // frame under gravity; Print and touch look for its Player tag.
            var body = new GameObject("Body");
            body.AddComponent<Rigidbody>();
            var bullet = new GameObject("Bullet") { tag = "Player" };
            bullet.transform.parent = body.transform;
            bullet.AddComponent<Collider>();
            bullet.AddComponent<playerControl>().zeroTarget = body.transform;
            var hud = Add<BulletGameHud>("HUD");
            hud.timeGUI = Add<GUIText>("timeGUI");
            hud.speedGUI = Add<GUIText>("speedGUI");
            hud.scoreGUI = Add<GUIText>("scoreGUI");
            hud.scoreGUIBlue = Add<GUIText>("scoreGUIBlue");
            hud.scoreGUIRed = Add<GUIText>("scoreGUIRed");
            hud.messageGUI = Add<GUIText>("messageGUI");
            hud.playerNameGUI = Add<GUIText>("playerNameGUI");
            hud.myPlayer = body;
            var enemies = Add<placeEnemies>("Enemies");
            enemies.playerPos = body.transform;
            var explo = new GameObject("Explosion", false).AddComponent<ParticleSystem>();
            enemies.blueKitty = Prefab("blueCat", explo);
            enemies.redKitty = Prefab("redCat", explo);
            enemies.yellowKitty = Prefab("yellCat", explo);
            enemies.theGoat = Prefab("theGoat", explo);
            var sound = Add<audioPlay>("Audio");
            sound.gameObject.AddComponent<AudioSource>();
            sound.blueClip = new AudioClip { name = "blueKitty", length = 1.5f };
            sound.redClip = new AudioClip { name = "redKitty", length = 1f };
            // Cleanup has a Collider so that touch can name it.
            Add<Collider>("Cleanup").gameObject.AddComponent<cleanupRemains>();
        };
        Host.scenes["EndScreen"] = () => Add<endScreen>("EndScreen").villainSkin = skin;
        Host.scenes["Controls"] = () => Add<controlScreen>("Controls").villainSkin = skin;
        Host.scenes["Highscore"] = () => Add<highscoreScreen>("Highscore").villainSkin = skin;
    }

    /// <summary>
    /// Returns the first scene object, in creation order, that has a Collider and whose tag or name
    /// is the word, so "Player" and "Bullet" both find the bullet.
    /// </summary>
    static GameObject Find(string word)
    {
        return Host.objects.FirstOrDefault(o => o.GetComponent<Collider>() != null && (o.tag == word || o.name == word));
    }

    /// <summary>
    /// Runs round(seconds / deltaTime) frames, five for 0.1 s at the 0.02 s step, and stops early
    /// once a script quits.
    /// </summary>
    static void Frames(float seconds)
    {
        for (var i = 0; i < Math.Round(seconds / Time.deltaTime) && !Host.quit; i++) Host.Frame();
    }

    // Plays one step: its input for one frame, then a tenth of a second without, so that what it
    // changed shows. Returns why the line can't be followed, or null.
    public static string Step(string line)
    {
        var words = line.Trim().Split(' ', 2);
        var rest = words.Length > 1 ? words[1] : "";
        var pair = rest.Split(' ');
        // A press without a value sets the axis to 1.
        float value = 1;
        switch (words[0])
        {
            case "click":
                var control = GUI.drawn.LastOrDefault(c => c.text == rest || c.name == rest);
                if (control == null) return "No control shows " + rest;
                Input.click = true;
                // The click lands on the control's centre. GUI rects count y from the top and
                // mouse positions count it from the bottom, so y is flipped: a rect at (100, 50)
                // sized 200x40 on a 600-high screen gives (200, 530), which GUI.Button flips back
                // to 70, inside 50 to 90.
                Input.mousePosition = new Vector3(control.rect.x + control.rect.width / 2, Screen.height - control.rect.y - control.rect.height / 2, 0);
                break;
            case "type":
                Input.typed = rest;
                break;
            case "key":
                KeyCode key;
                // TryParse also accepts numbers such as "7", so IsDefined turns away values
                // outside the enum; None is refused because it means no key.
                if (!Enum.TryParse(rest, out key) || !Enum.IsDefined(key) || key == KeyCode.None) return "No key " + rest;
                Input.key = key;
                break;
            case "press":
                if (pair[0] == "" || pair.Length > 2 || pair.Length == 2 && !float.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    return "press takes NAME [VALUE]";
                Input.axes[pair[0]] = value;
                break;
            case "touch":
                var a = Find(pair[0]);
                var b = pair.Length == 2 ? Find(pair[1]) : null;
                if (a == null || b == null) return "touch takes two objects of the scene with a Collider, by tag or name";
                // Both messages are sent at once, outside any frame: A's scripts get B's collider
                // first, then B's scripts get A's.
                Host.Message(a, "OnTriggerEnter", b.GetComponent<Collider>());
                Host.Message(b, "OnTriggerEnter", a.GetComponent<Collider>());
                break;
            case "wait":
                // wait runs only its own frames, without the input frame and the tenth of a second
                // that other steps add; wait 0 runs no frame.
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out value) || value < 0) return "wait takes SECONDS";
                Frames(value);
                return null;
            default:
                return "Steps: click NAME, type TEXT, key NAME, press NAME [VALUE], touch A B, wait SECONDS";
        }
        // Input.Clear at the end of this frame drops the step's input, so the input is seen for
        // exactly one frame.
        Host.Frame();
        Frames(0.1f);
        return null;
    }

    public static void Print()
    {
        Console.WriteLine("== {0}  {1:F2} s  {2}x{3} {4}", Host.level, Time.time, Screen.width, Screen.height, Screen.fullScreen ? "full screen" : "window");
        foreach (var c in GUI.drawn)
        {
            // Textures carry no text, so their size is shown; the later lines of multi-line text
            // are indented.
            var shown = c.kind == "texture" ? c.rect.width + "x" + c.rect.height : "\"" + c.text?.Replace("\n", "\n      ") + "\"";
            Console.WriteLine("{0} {1} {2}", c.name != null && c.name == GUI.focused ? ">" : " ", c.kind, shown);
        }
        foreach (var text in Host.objects.SelectMany(o => o.components).OfType<GUIText>().Where(t => t.enabled))
            Console.WriteLine("  text \"{0}\"", text.text);
        var player = Host.objects.FirstOrDefault(o => o.tag == "Player");
        if (player != null) Console.WriteLine("  Player at " + player.transform.position);
    }
}
