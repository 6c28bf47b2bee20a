// The start: does Unity's part and no more. It sets the data folder and the device's screen size
// (the CREATURES_SCREEN_SIZE setting, "1080x1920" by default), loads the title scene, creates each
// scene's start component when the scene loads, runs frames at the game's target frame rate (30 a
// second while it sets none; on the MJ market, its SDK signs in by itself once the title is up) and
// carries out the commands typed in:
//   click <object path>        sends OnClick to the object, as NGUI's camera does
//   type <object path>=<text>  sets the text of the object's UIInput
//   press <object path>        sends OnPress (down, then up) to the object, as NGUI's camera does
//   key <key name>             the key goes down and up (key Escape is Android's back key)
//   touch                      one touch on the screen
//   open <url>                 opens the game with a link, as the device does: keeps the link and
//                              tells the game's SchemeController
//   focus <off|on>             the game loses or gets back the focus, as when it leaves and comes back
//   wait <seconds>             lets the game run
//   screen                     prints the active objects with their label texts, sprites, textures
//                              and sprite renderers' colours
//   quit
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Creatures;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    public const string SCREEN_SIZE_SETTING = "CREATURES_SCREEN_SIZE";

    static int Main(string[] args)
    {
        Application.persistentDataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "persistentData");
        string screenSize = Environment.GetEnvironmentVariable(SCREEN_SIZE_SETTING);
        if (!string.IsNullOrEmpty(screenSize))
        {
            string[] size = screenSize.Split('x');
            Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), true, 0);
        }
        SceneManager.sceneLoaded += OnSceneLoaded;
        SceneManager.LoadScene(SceneList.Title.ToString());
        Run(2f);
        if (CreaturesConfig.MarketPlatform == MarketPlatform.MJ)
        {
            MJNativeSDK.SignIn();
            Run(1f);
        }

        string line;
        while (Engine.isRunning && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Execute(line.Trim());
        }
        if (Engine.isRunning) Application.Quit();
        return 0;
    }

    static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            case "Title": new GameObject("TitleManager").AddComponent<TitleManager>(); break;
            case "Loading": new GameObject("SceneLoader").AddComponent<SceneLoader>(); break;
            case "Prologue": new GameObject("PrologueManager").AddComponent<PrologueManager>(); break;
            case "Contents": new GameObject("ContentsManager").AddComponent<ContentsManager>(); break;
            case "Dungeon": new GameObject("GameHandler").AddComponent<GameHandler>(); break;
        }
    }

    static void Execute(string line)
    {
        string[] words = line.Split(' ', 2);
        switch (words[0])
        {
            case "click":
                if (WaitCollider.isOpen) { Console.WriteLine("(the screen is waiting)"); break; }
                GameObject target = GameObject.Find(words[1]);
                if (target == null) { Console.WriteLine("(no active object " + words[1] + ")"); break; }
                target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                Run(1f);
                break;
            case "press":
                if (WaitCollider.isOpen) { Console.WriteLine("(the screen is waiting)"); break; }
                GameObject pressed = GameObject.Find(words[1]);
                if (pressed == null) { Console.WriteLine("(no active object " + words[1] + ")"); break; }
                pressed.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
                Run(Engine.frameTime);
                if (pressed) pressed.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
                Run(1f);
                break;
            case "key":
                KeyCode key;
                if (!Enum.TryParse(words[1], out key)) { Console.WriteLine("(no key " + words[1] + ")"); break; }
                Engine.PressKey(key);
                Run(1f);
                break;
            case "open":
                PlayerPrefs.SetString("scheme_creatures_link", words.Length > 1 ? words[1] : string.Empty);
                GameObject schemeController = GameObject.Find("SchemeController");
                if (schemeController != null) schemeController.SendMessage("OnOpenWithUrl", SendMessageOptions.DontRequireReceiver);
                Run(1f);
                break;
            case "touch":
                Engine.Touch();
                Run(1f);
                break;
            case "focus":
                Engine.SendApplicationFocus(words[1] == "on");
                Run(1f);
                break;
            case "type":
                string[] pathAndText = words[1].Split('=', 2);
                GameObject input = GameObject.Find(pathAndText[0]);
                if (input == null || input.GetComponent<UIInput>() == null) { Console.WriteLine("(no input " + pathAndText[0] + ")"); break; }
                input.GetComponent<UIInput>().value = pathAndText.Length > 1 ? pathAndText[1] : string.Empty;
                break;
            case "wait":
                Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "screen":
                foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>())
                {
                    if (root.parent == null)
                        Print(root, "");
                }
                break;
            case "quit":
                Application.Quit();
                break;
            case "":
                break;
            default:
                Console.WriteLine("(commands: click <path>, press <path>, key <name>, touch, open <url>, focus <off|on>, type <path>=<text>, wait <seconds>, screen, quit)");
                break;
        }
    }

    /// <summary>
    /// Frames at the engine's frame rate, in real time, so that server replies arrive as they
    /// would on a device.
    /// </summary>
    static void Run(float seconds)
    {
        for (float time = 0f; time < seconds && Engine.isRunning; time += Engine.frameTime)
        {
            Engine.Step();
            Thread.Sleep((int)(Engine.frameTime * 1000));
        }
    }

    static void Print(Transform transform, string indent)
    {
        if (!transform.gameObject.activeSelf) return;
        string line = indent + transform.name;
        UILabel label = transform.GetComponent<UILabel>();
        if (label != null) line += " \"" + label.text + "\"";
        UISprite sprite = transform.GetComponent<UISprite>();
        if (sprite != null && sprite.enabled) line += " [" + sprite.spriteName + "]";
        UITexture texture = transform.GetComponent<UITexture>();
        if (texture != null && texture.mainTexture != null) line += " <" + texture.mainTexture.name + ">";
        SpriteRenderer renderer = transform.GetComponent<SpriteRenderer>();
        if (renderer != null && renderer.material != null) line += " " + renderer.material.color;
        Console.WriteLine(line);
        foreach (Transform child in transform)
            Print(child, indent + "  ");
    }
}
