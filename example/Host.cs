// The host: plays the part of the Unity engine's player for the game's scripts. It gives the
// engine's stand-in the scenes and Resources, loads Meni, then turns each typed command into a tap,
// a drag or a physics event and runs a frame after it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Object = UnityEngine.Object;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    static void Main()
    {
        Start();
        string line;
        // The loop ends at the end of input, or before the next read once a script's
        // Application.Quit has set Engine.quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                // A method called through reflection throws its exception wrapped in another, so
                // the handler below logs the inner one when there is one.
                Run(line);
            }
            catch (Exception e)
            {
                // As in the engine, a script's exception goes to the log and the game goes on.
                Debug.Log(e.InnerException ?? e);
            }
        }
    }

    /// <summary>A fresh start: the engine is given the scenes and Resources and loads Meni.</summary>
    public static void Start()
    {
        // Reset must come first because it replaces the scenes dictionary; scenes registered
        // before it would be lost.
        Engine.Reset();
        Engine.scenes["Meni"] = Meni;
        Engine.scenes["Help"] = () => new GameObject("Help").AddComponent<Help>();
        Engine.scenes["Podesavanje"] = Podesavanje;
        Engine.scenes["Ucitavanje"] = () => new GameObject("Ucitavanje").AddComponent<Ucitavanje>();
        Engine.scenes["Igra"] = Igra;
        Assets();
        // LoadLevelAsync only records the scene name; the frame after it removes the old roots,
        // builds Meni and gives its behaviours Start and Update.
        Application.LoadLevelAsync("Meni");
        Engine.Frame();
    }

    /// <summary>Carries out one command, then runs its frames.</summary>
    public static void Run(string line)
    {
        string[] w = line.Split(' ');
        // The text is every word from the third on, so "click Save my drink" gives "my drink".
        string text = string.Join(" ", w.Skip(2));
        // For press the object is the fourth word, as in "press 120 300 Button"; for type, hit,
        // enter, leave and show it is the second; other commands name none.
        string named = w[0] == "press" ? w.ElementAtOrDefault(3) : new[] { "type", "hit", "enter", "leave", "show" }.Contains(w[0]) ? w.ElementAtOrDefault(1) : null;
        GameObject o = named == null ? null : GameObject.Find(named);
        // A named object that is missing ends the command before any frame runs.
        if (named != null && o == null)
        {
            Console.WriteLine("no " + named + " in " + Application.loadedLevelName);
            return;
        }
        int frames = 1;
        switch (w[0])
        {
            case "click":
                MethodInfo method = null;
                // The lambda stores the method it looks up, so when FirstOrDefault stops at the
                // first behaviour whose own class declares a public method of that name, method
                // holds that behaviour's method.
                MonoBehaviour target = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b =>
                    (method = b.GetType().GetMethod(w[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) != null);
                if (target == null)
                {
                    Console.WriteLine("no button " + w[1] + " in " + Application.loadedLevelName);
                    return;
                }
                // A method with one parameter gets the text; any other is called with no
                // arguments.
                method.Invoke(target, method.GetParameters().Length == 1 ? new object[] { text } : null);
                break;
            case "type":
                o.transform.Find("InputField").GetComponent<InputField>().text = text;
                break;
            case "press":
                // A press with no fourth word leaves nothing under the pointer; either way it
                // falls through to drag to set the position.
                EventSystem.current.underPointer = o == null ? new List<GameObject>() : new List<GameObject> { o };
                // GetMouseButtonDown is true in the next frame only, since each frame ends by
                // copying held into wasHeld.
                Input.held = true;
                goto case "drag";
            case "drag":
                Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
                break;
            case "release":
                Input.held = false;
                break;
            case "wait":
                // Seconds become frames of 0.02 s: "wait 1" runs 50 frames, "wait 0.5" runs 25,
                // and a wait under 0.01 s rounds to none.
                frames = (int)Math.Round(Number(w[1]) / Engine.FrameTime);
                break;
            case "hit":
                // No physics runs, so this hands every component on DISK an OnCollisionEnter whose
                // collision carries the named object.
                GameObject.Find("DISK").SendMessage("OnCollisionEnter", new Collision { gameObject = o });
                break;
            case "enter":
            case "leave":
                // The collider passed is the named object's DETEKTOR child, as on a copy of the
                // Casa prefab.
                GameObject.Find("DISK").SendMessage(w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", o.transform.Find("DETEKTOR").GetComponent<Collider>());
                break;
            case "show":
                // With no name this lists the root objects, including any kept across scenes; with
                // a name it prints that object's tree.
                if (o == null) Console.WriteLine(Application.loadedLevelName + ": " + string.Join(", ", Engine.roots.Select(r => r.name)));
                else Show(o, "");
                break;
            default:
                Console.WriteLine("unknown command " + w[0]);
                return;
        }
        // Only commands that reach this loop run frames; an unknown command or a missing object
        // runs none.
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse with a point whatever the machine's locale.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>The object and its children, each with its position and its components' values.</summary>
    static void Show(GameObject g, string indent)
    {
        // The fields listed are each component's public ones, less those declared on Object and
        // those holding a component; a field holding an Object shows its name.
        string values = string.Concat(g.GetComponents<Component>().Select(c => ", " + c.GetType().Name + string.Concat(c.GetType().GetFields()
            .Where(f => f.DeclaringType != typeof(Object) && !(f.GetValue(c) is Component)).Select(f => " " + f.Name + "=" + (f.GetValue(c) is Object a ? a.name : f.GetValue(c))))));
        // Newlines in text values are escaped so each object stays on one output line.
        Console.WriteLine((indent + g.name + " " + g.transform.position + values).Replace("\n", "\\n"));
        for (int i = 0; i < g.transform.childCount; i++) Show(g.transform.GetChild(i).gameObject, indent + "  ");
    }

    static GameObject Child(string name, GameObject parent)
    {
        // The constructor adds the object to the roots, and SetParent then takes it out of them.
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static void Meni()
    {
        GameObject sound = new GameObject("Sound");
        sound.AddComponent<SoundManager>();
        foreach (string clip in new[] { "glass", "poll", "click", "win" })
        {
            sound.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
        }
        new GameObject("sound").AddComponent<Image>();
        GameObject meni = new GameObject("Meni");
        meni.AddComponent<Meni>().googleAnalytics = meni.AddComponent<GoogleAnalyticsV3>();
    }

    static void Podesavanje()
    {
        new GameObject("DRINKS").AddComponent<DrinksObject>();
        Child("Scroll", new GameObject("DrinkPanel"));
        new GameObject("drinkNum").AddComponent<Text>().text = "5";
        new GameObject("sound").AddComponent<Image>();
        GameObject podesavanje = new GameObject("Podesavanje");
        podesavanje.AddComponent<Podesavanje>().googleAnalytics = podesavanje.AddComponent<GoogleAnalyticsV3>();
    }

    static void Igra()
    {
        // The tag lets Camera.main find this camera.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Glow11.Glow11>();
        GameObject kontroler = new GameObject("KONTROLER");
        Igra igra = kontroler.AddComponent<Igra>();
        igra.googleAnalytics = kontroler.AddComponent<GoogleAnalyticsV3>();
        igra.mainCamera = camera.AddComponent<Camera>();
        new GameObject("Tabla").AddComponent<Collider>();
        GameObject disk = new GameObject("DISK");
        disk.AddComponent<Collider>();
        disk.AddComponent<Rigidbody>().useGravity = false;
        disk.AddComponent<MeshRenderer>();
        disk.AddComponent<Disk>();
        new GameObject("STRELA");
        Child("Text", new GameObject("Button")).AddComponent<Text>();
        GameObject drinkUp = new GameObject("DrinkUp");
        drinkUp.AddComponent<MeshRenderer>().enabled = false;
        drinkUp.AddComponent<EasyFontTextMesh>();
        new GameObject("sound").AddComponent<Image>();
        new GameObject("Panel");
    }

    /// <summary>What the project's Resources hold; art is a blank placeholder named after it.</summary>
    static void Assets()
    {
        // Every object built here starts as a scene root; Engine.Asset then takes the top ones out
        // of the scene, their children going with them, so they are reached only through Resources
        // by name.
        GameObject stub = new GameObject("Stub") { tag = "Stub" };
        // The stub's shared mesh has four vertices, all at zero.
        stub.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new Vector3[4] };
        stub.AddComponent<ColorChanger>();
        GameObject casa = new GameObject("Casa") { tag = "Casa" };
        Child("object_1", casa).AddComponent<MeshRenderer>();
        GameObject detektor = Child("DETEKTOR", casa);
        detektor.tag = "DETEKTOR";
        detektor.AddComponent<Collider>();
        GameObject drinkName = new GameObject("DrinkName");
        drinkName.AddComponent<MeshRenderer>();
        drinkName.AddComponent<EasyFontTextMesh>();
        GameObject drink = new GameObject("Drink");
        Child("RDB", drink).AddComponent<Text>();
        GameObject field = Child("InputField", drink);
        field.AddComponent<InputField>();
        Child("Text", field).AddComponent<Text>();
        Child("Placeholder", field).AddComponent<Text>();
        // Assets are keyed by name, so each material and sprite needs one, and a later asset with
        // the same name replaces the earlier.
        Engine.Asset(new GameObject("Side"), stub, new GameObject("Ivica"), casa, drinkName, drink,
            new Material { name = "DiscNew" }, new Material { name = "CaseNotGlow" }, new Material { name = "CaseGlow" },
            new Sprite { name = "sound" }, new Sprite { name = "nosound" });
    }
}
