// The host's part of the stand-in for Unity, not Unity itself: the build's three scenes, made in code with the
// objects, tags, components and inspector references that the scripts read, and the player loop, driven by
// commands typed on standard input, one a line (README.md lists them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class player
{
    /// <summary>
    /// Every frame lasts exactly 0.02 seconds, while Unity measures Time.deltaTime afresh for each
    /// frame.
    /// </summary>
    const float frameTime = 0.02f;

    public static void Main()
    {
        start();
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
            command(line);
    }

    public static void start() //a new player: nothing kept, scene 0 loaded
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        PlayerPrefs.ints.Clear();
        Application.quit = false;
        SceneManager.LoadScene(0);
        loadRequested();
    }

    public static void command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        GameObject[] targets = words[0] is "click" or "release" or "hover" or "leave" or "touch"
            ? words.Skip(1).Select(find).ToArray() : null;
        if (targets != null && targets.Contains(null)) return;
        switch (words[0], words.Length)
        {
            case ("click", 2):
                Input.mouseDown = true; //down until the end of the next frame
                targets[0].SendMessage("OnMouseDown");
                // Here onClick fires on the press itself, unlike Unity UI, which fires it only
                // once the press is released over the button.
                targets[0].GetComponent<Button>()?.onClick.Invoke();
                break;
            case ("release", 2): targets[0].SendMessage("OnMouseUp"); break;
            // OnMouseOver is sent once per hover command, while Unity sends it every frame the
            // cursor stays over the collider.
            case ("hover", 2): targets[0].SendMessage("OnMouseEnter"); targets[0].SendMessage("OnMouseOver"); break;
            case ("leave", 2): targets[0].SendMessage("OnMouseExit"); break;
            // Unity sends OnTriggerEnter2D to both objects, and only when their colliders come to
            // overlap; here it goes only to the first named object, whatever their positions.
            case ("touch", 3): targets[0].SendMessage("OnTriggerEnter2D", targets[1].GetComponent<Collider2D>()); break;
            case ("mouse", 3) when float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y):
                Input.mousePosition = new Vector3(x, y, 0);
                break;
            case ("wait", 2) when float.TryParse(words[1], out float seconds):
                for (int i = 0; i < Math.Round(seconds / frameTime); i++) frame();
                break;
            case ("show", 1): show(); break;
            default: Console.WriteLine("unknown command: " + line); return;
        }
        frame();
    }

    static GameObject find(string name) //an active object of the current scene, by name
    {
        GameObject found = SceneManager.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        if (found == null) Console.WriteLine("no object named " + name);
        return found;
    }

    static List<MonoBehaviour> scripts() => SceneManager.objects.Where(o => o.activeInHierarchy)
        .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    static void startScripts()
    {
        foreach (MonoBehaviour script in scripts().Where(s => !s.started))
        {
            script.started = true;
            script.call("Start");
        }
    }

    static void frame()
    {
        Time.deltaTime = frameTime;
        startScripts();
        foreach (MonoBehaviour script in scripts())
            if (script.started && script.gameObject.activeInHierarchy) script.call("Update");
        Input.mouseDown = false;
        if (SceneManager.requested >= 0) loadRequested();
    }

    static void loadRequested() //the asked-for scene replaces the current one; its scripts start before any input
    {
        SceneManager.objects.Clear();
        SceneManager.current = SceneManager.requested;
        SceneManager.requested = -1;
        build(SceneManager.current);
        startScripts();
    }

    static void show() //prints the screen
    {
        Console.WriteLine("scene " + SceneManager.current);
        foreach (GameObject o in SceneManager.objects.Where(o => o.activeInHierarchy && o.GetComponent<AudioSource>() == null))
        {
            SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
            string shown = renderer != null ? (renderer.enabled ? " sprite " + renderer.sprite?.name : " hidden")
                : o.GetComponent<Image>() is Image image ? " image " + image.sprite?.name
                : o.GetComponent<Text>() is Text text ? " text \"" + text.text + "\"" : "";
            Vector3 p = o.transform.position;
            Console.WriteLine($"  {o.name}{(o.tag == "Untagged" ? "" : " [" + o.tag + "]")}{shown} at ({p.x:0.###}, {p.y:0.###}, {p.z:0.###})");
        }
        Console.WriteLine("  playing: " + string.Join(", ", SceneManager.objects
            .Where(o => o.GetComponent<AudioSource>() is AudioSource a && a.isPlaying).Select(o => o.name)));
    }

    //-------------------------------------
    //THE SCENES, AS THE EDITOR HOLDS THEM |
    //-------------------------------------
    static GameObject add(string name, string tag = "Untagged", bool active = true)
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.SetActive(active);
        return o;
    }

    static AudioSource sound(string name) => add(name).AddComponent<AudioSource>();

    static Text text(string name) => add(name).AddComponent<Text>();

    static Button menuButton(string name, Action click) //a button whose image follows the cursor
    {
        GameObject o = add(name);
        mainMenuBTN hover = o.AddComponent<mainMenuBTN>();
        hover.mainMenuBtnActive = new Sprite("mainMenuBtnActive");
        hover.mainMenuBtnHover = new Sprite("mainMenuBtnHover");
        o.AddComponent<Image>().sprite = hover.mainMenuBtnActive;
        Button button = o.AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    static GameObject image(string name, string sprite, bool active = true)
    {
        GameObject o = add(name, active: active);
        o.AddComponent<Image>().sprite = new Sprite(sprite);
        return o;
    }

    static GameObject spriteObject(string name, string tag, Sprite sprite)
    {
        GameObject o = add(name, tag);
        o.AddComponent<SpriteRenderer>().sprite = sprite;
        o.AddComponent<Collider2D>();
        return o;
    }

    static GameObject lightBulbObject(GameObject lightSwitch) //the bulb, in the socket
    {
        lightBulb bulb = spriteObject("lightBulb", "Untagged", new Sprite("lightOFF")).AddComponent<lightBulb>();
        bulb.lightON = new Sprite("lightON");
        bulb.lightOFF = bulb.GetComponent<SpriteRenderer>().sprite;
        bulb.lightSwitch = lightSwitch;
        bulb.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        bulb.transform.position = new Vector3(-0.402f, 3.9595f, 1f);
        return bulb.gameObject;
    }

    static void build(int scene)
    {
        if (scene == 0)
        {
            mainMenu menu = add("mainMenu").AddComponent<mainMenu>();
            menu.mainMenuBGM = sound("mainMenuBGM");
            menu.playBtn = menuButton("playBtn", menu.playGame);
            menu.exitBtn = menuButton("exitBtn", menu.exitGame);
        }
        else if (scene == 1)
        {
            gameLogic logic = add("gameLogic", "gameLogic").AddComponent<gameLogic>();
            logic.gameBGM = sound("gameBGM");
            logic.electricitySoundFX = sound("electricitySoundFX");

            BGControl background = image("BGControl", "storageDark").AddComponent<BGControl>();
            background.storageDark = background.GetComponent<Image>().sprite;
            background.storageLight = new Sprite("storageLight");

            lightSwitch lightSwitch = spriteObject("lightSwitch", "lightSwitch", new Sprite("lightSwitchOFF")).AddComponent<lightSwitch>();
            lightSwitch.lightSwitchOFF = lightSwitch.GetComponent<SpriteRenderer>().sprite;
            lightSwitch.lightSwitchON = new Sprite("lightSwitchON");
            lightSwitch.audioSwitchON = sound("audioSwitchON");
            lightSwitch.audioSwitchOFF = sound("audioSwitchOFF");
            lightSwitch.gameLogic = logic.gameObject;
            lightSwitch.BGControl = background.gameObject;
            lightSwitch.lightBulb = lightBulbObject(lightSwitch.gameObject);

            GameObject prefab = lightBulbObject(null); //the prefab is an asset, kept outside the scene
            SceneManager.objects.Remove(prefab);

            addLightBTN addLight = spriteObject("addLightBTN", "addLightBTN", new Sprite("buttonDisabled")).AddComponent<addLightBTN>();
            addLight.buttonDisabled = addLight.GetComponent<SpriteRenderer>().sprite;
            addLight.buttonClickable = new Sprite("buttonClickable");
            addLight.buttonHover = new Sprite("buttonHover");
            addLight.lightBulb = prefab;
            addLight.lightSwitch = lightSwitch.gameObject;
            addLight.gameLogic = logic.gameObject;

            logic.lightBulb = lightSwitch.lightBulb;
            logic.lightSwitch = lightSwitch.gameObject;
            logic.BGControl = background.gameObject;
            logic.LightVFX = spriteObject("LightVFX", "Untagged", new Sprite("LightVFX"));
            logic.LightVFX.GetComponent<SpriteRenderer>().enabled = false;
            logic.sparksVFX = add("sparksVFX", active: false);
            logic.sparksVFXFell = add("sparksVFXFell", active: false);
            logic.dayslengthText = text("dayslengthText");
            logic.playerScoreText = text("playerScoreText");

            foreach (string tag in new[] { "lightSocket", "bin", "gameOver" })
                add(tag, tag).AddComponent<Collider2D>();
        }
        else
        {
            gameOver end = add("gameOver").AddComponent<gameOver>();
            end.dayLength = text("dayLength");
            end.finalScore = text("finalScore");
            end.lightBrokenBG = image("lightBrokenBG", "lightBrokenBG", false);
            end.deadByElectricityBG = image("deadByElectricityBG", "deadByElectricityBG", false);
            end.lightBulbBroken = sound("lightBulbBroken");
            end.deadByElectricity = sound("deadByElectricity");
            menuButton("retryBtn", end.retryGame);
            menuButton("mainMenuBtn", end.goMainMenu);
            menuButton("exitBtn", end.exitGame);
        }
    }
}
