// The example host: plays the Unity engine's part for the scripts on the stand-in of stubs/. It
// builds each scene's objects with the scripts' inspector fields set, calls Start once, then runs
// one frame for each line of input and prints what the scripts did.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Host
{
    private static CarRemoteControlC control;
    private static startCars zone;
    private static selectCar select;
    private static readonly List<IEnumerator> running = new List<IEnumerator>();

    public static void Main(string[] args)
    {
        Setup(args[0]);
        Load(0);
        string line;
        while ((line = Console.ReadLine()) != null)
            Frame(line);
    }

    /// <summary>The device: an Android phone with a 1280 x 720 screen, its data kept in dataPath.</summary>
    public static void Setup(string dataPath)
    {
        Application.persistentDataPath = dataPath;
        Application.platform = RuntimePlatform.Android;
        Screen.width = 1280;
        Screen.height = 720;
    }

    /// <summary>Loads a level, then every level that its scripts' Start loads in turn.</summary>
    public static void Load(int level)
    {
        Application.LoadLevel(level);
        BuildLoaded();
    }

    private static void BuildLoaded()
    {
        while (Application.isLoadingLevel)
        {
            Application.isLoadingLevel = false;
            running.Clear();
            Console.WriteLine("load scene " + Application.loadedLevel);
            Build(Application.loadedLevel);
            Send("Start");
            PrintSpawned();
            if (control)
                foreach (GUITexture button in new[] { control.leftGuiTexture, control.rightGuiTexture, control.accelerateGuiTexture,
                    control.backGuiTexture, control.cameraSwithGuiTexture, control.slowTimeCarTexture })
                    Console.WriteLine("  button " + button.name + " " + button.GetScreenRect() + (button.active ? "" : " hidden"));
        }
    }

    /// <summary>One frame: "touch X Y", "lift X Y", "click X Y", "tilt X", "back", "enter NAME", "leave NAME", "move NAME X Y Z".</summary>
    public static void Frame(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A frame lasts 0.1 s, the one wait the scripts make: coroutines started earlier go on.
        foreach (IEnumerator coroutine in running.ToArray())
            if (!coroutine.MoveNext())
                running.Remove(coroutine);
        Input.touches.Clear();
        Input.keys.Clear();
        Input.mouseButtonUp = false;
        for (int i = 0; i < words.Length; i++)
        {
            switch (words[i])
            {
                case "touch":
                case "lift":
                    Input.touches.Add(new Touch { position = new Vector2(Number(words[i + 1]), Number(words[i + 2])),
                        phase = words[i] == "touch" ? TouchPhase.Stationary : TouchPhase.Ended });
                    i += 2;
                    break;
                case "click":
                    Input.mousePosition = new Vector2(Number(words[i + 1]), Number(words[i + 2]));
                    Input.mouseButtonUp = true;
                    i += 2;
                    break;
                case "tilt":
                    Input.acceleration = new Vector3(Number(words[++i]), 0, 0);
                    break;
                case "back":
                    Input.keys.Add(KeyCode.Escape);
                    break;
                case "enter":
                case "leave":
                    // Physics runs before Update; the zone's coroutine goes on in later frames.
                    if (zone)
                    {
                        GameObject entered = Named(words[i + 1]);
                        Collider other = entered.GetComponent<Collider>() ?? entered.AddComponent<Collider>();
                        StartCoroutine(words[i] == "enter" ? zone.OnTriggerStay(other) : zone.OnTriggerExit(other));
                    }
                    i++;
                    break;
                case "move":
                    GameObject moved = Named(words[i + 1]);
                    Vector3 from = moved.transform.position;
                    moved.transform.position = new Vector3(Number(words[i + 2]), Number(words[i + 3]), Number(words[i + 4]));
                    Rigidbody body = moved.GetComponent<Rigidbody>();
                    if (body)
                        body.velocity = moved.transform.position - from;
                    i += 4;
                    break;
                default:
                    Console.WriteLine("unknown input: " + words[i]);
                    break;
            }
        }
        GUI.drawn.Clear();
        Send("Update");
        Send("OnGUI");
        foreach ((string text, Rect rect) in GUI.drawn)
            Console.WriteLine("  gui \"" + text.Replace("\n", "\\n") + "\" " + rect);
        PrintSpawned();
        if (select)
            Console.WriteLine("  MenuObjectBack " + (select.MenuObjectBack.enabled ? "on" : "off")
                + " menu " + (select.GetComponent<Enabled>().menu.enabled ? "on" : "off"));
        if (control)
        {
            Camera[] cameras = Camera.allCameras;
            Console.WriteLine("  motorInput " + CarRemoteControlC.motorInput + " steerInput " + CarRemoteControlC.steerInput
                + " effect " + CarRemoteControlC.effect + " timeScale " + Time.timeScale
                + " camera " + (cameras.Length > 0 ? cameras[0].depth.ToString() : "none")
                + " touch " + (control.touchElement.GetComponent<KGFTouch>().enabled ? "on" : "off"));
            foreach (GameObject opponent in zone.gameObects)
                Console.WriteLine("  " + opponent.name + (opponent.activeSelf ? " active" : " inactive") + " at "
                    + opponent.transform.position + " velocity " + opponent.GetComponent<Rigidbody>().velocity);
        }
        BuildLoaded();
    }

    /// <summary>Builds a level's objects as its Unity scene holds them.</summary>
    private static void Build(int level)
    {
        if (level == 0)
        {
            GameObject mainCamera = new GameObject("Main Camera");
            mainCamera.tag = "MainCamera";
            mainCamera.AddComponent<Camera>();
            mainCamera.AddComponent<MySmoothFolow>();
            GameObject screen = new GameObject("SelectCar");
            select = screen.AddComponent<selectCar>();
            screen.AddComponent<Enabled>().menu = new GameObject("Menu").AddComponent<MenuWindow>();
            select.spawnObjects = new GameObject[9];
            for (int i = 0; i < select.spawnObjects.Length; i++)
                select.spawnObjects[i] = Prefab("Car" + i);
            select.raceGuiTexture = new Texture { name = "race" };
            select.backGuiTexture = new Texture { name = "back" };
            select.MyguiStyle = new GUIStyle();
            select.MenuObjectBack = new GameObject("MenuObjectBack").AddComponent<MenuWindow>();
            select.MenuObjectBack.enabled = false;
        }
        else if (level == 1)
        {
            new GameObject("Loading").AddComponent<LoadLevel>();
        }
        else if (level == 2)
        {
            new GameObject("Camera depth 2").AddComponent<Camera>().depth = 2;
            new GameObject("Camera depth 3").AddComponent<Camera>().depth = 3;
            control = new GameObject("CarRemoteControl").AddComponent<CarRemoteControlC>();
            // Placed as fractions of the screen plus a pixel inset, as a GUITexture is.
            control.leftGuiTexture = Button("left", 0, 0, 20, 20, 150, 150);
            control.rightGuiTexture = Button("right", 0, 0, 190, 20, 150, 150);
            control.accelerateGuiTexture = Button("accelerate", 1, 0, -170, 20, 150, 150);
            control.backGuiTexture = Button("brake", 1, 0, -340, 20, 150, 150);
            control.cameraSwithGuiTexture = Button("camera", 1, 1, -120, -120, 100, 100);
            control.slowTimeCarTexture = Button("slowTime", 0, 1, 20, -120, 100, 100);
            control.touchElement = new GameObject("TouchElement");
            control.touchElement.AddComponent<KGFTouch>();
            control.bikeToInstantiate = Prefab("Bike");
            zone = new GameObject("StartZone").AddComponent<startCars>();
            zone.gameObects = new GameObject[3];
            for (int i = 0; i < zone.gameObects.Length; i++)
            {
                zone.gameObects[i] = new GameObject("AICar" + (i + 1));
                zone.gameObects[i].transform.position = new Vector3(10 * i, 0, 0);
                zone.gameObects[i].AddComponent<AICar_Script>();
                zone.gameObects[i].AddComponent<Rigidbody>();
            }
        }
    }

    /// <summary>Prints the copies that the scripts instantiated, where they stand.</summary>
    private static void PrintSpawned()
    {
        foreach (GameObject scene in GameObject.sceneObjects)
            if (scene.name.EndsWith("(Clone)"))
                Console.WriteLine("  " + scene.name + " at " + scene.transform.position);
    }

    private static GUITexture Button(string name, float x, float y, float insetX, float insetY, float width, float height)
    {
        GUITexture button = new GameObject(name).AddComponent<GUITexture>();
        button.transform.position = new Vector3(x, y, 0);
        button.pixelInset = new Rect(insetX, insetY, width, height);
        return button;
    }

    /// <summary>A prefab is an asset, not an object of the scene.</summary>
    private static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        GameObject.sceneObjects.Remove(prefab);
        return prefab;
    }

    /// <summary>The scene object of that name, active or not; null if there is none.</summary>
    public static GameObject Find(string name)
    {
        return GameObject.sceneObjects.Find(o => o.name == name);
    }

    private static GameObject Named(string name)
    {
        return Find(name) ?? new GameObject(name);
    }

    /// <summary>Sends a message to every active object of the scene, as Unity calls its behaviours.</summary>
    private static void Send(string message)
    {
        foreach (GameObject scene in GameObject.sceneObjects.ToArray())
            if (scene && scene.activeSelf)
                scene.SendMessage(message);
    }

    private static void StartCoroutine(IEnumerator coroutine)
    {
        if (coroutine.MoveNext())
            running.Add(coroutine);
    }

    private static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
