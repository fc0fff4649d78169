/*
 * Drives the game without an engine. Start creates GameScene before loading Home so the scene gets
 * built, and Run turns each text command into mouse input, a typed value or a button press, always
 * followed by a second of frames. Presses are resolved by reflection: an OnClick entry when the
 * named object is shown, otherwise a public parameterless method on an active object's script,
 * with shown and later objects preferred. Frames clears the mouse and pointer state after each
 * frame, so a press or drag lasts one frame. Screen lists the shown texts plus a line summarising
 * the world.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity player's part: loads the scene, routes the user's button presses to the
/// scripts, runs the frames and reads off what the screen shows.
/// </summary>
public static class Host
{
    /// <summary>
    /// Each frame advances time by 1/30 s, and Frames converts seconds to a frame count at this
    /// rate.
    /// </summary>
    public const int FramesPerSecond = 30;

    public static void Start()
    {
        // Reading Current before loading makes GameScene hook sceneLoaded; without that, Home
        // would load with no objects built.
        _ = GameScene.Current;
        SceneManager.LoadScene("Home");
        Frames(1f);
    }

    public static void Frames(float seconds)
    {
        // Rounds to whole frames: 1 s gives 30 frames, 0.5 s gives 15, and 0.01 s gives 0.3, which
        // rounds down to none.
        for (int i = 0; i < Math.Round(seconds * FramesPerSecond); i++)
        {
            Player.RunFrame(1f / FramesPerSecond);
            // Cleared after each frame, so a press or drag set just before calling Frames affects
            // only the first frame.
            Input.mouseButton = false;
            Input.mouseX = Input.mouseY = 0;
            EventSystem.current.pointerOverUI = false;
        }
    }

    /// <summary>
    /// Carries out one command, then runs one second of frames.
    /// </summary>
    public static void Run(string command)
    {
        // Empty entries are dropped, so "wait   2" still splits into two words.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "wait")
            Frames(float.Parse(words[1], CultureInfo.InvariantCulture));
        else if (words.Length == 3 && words[0] == "drag")
        {
            // Holds the left button and sets the Mouse X and Mouse Y axes for one frame; "drag 5
            // -2" gives one frame with axes (5, -2).
            Input.mouseButton = true;
            Input.mouseX = float.Parse(words[1], CultureInfo.InvariantCulture);
            Input.mouseY = float.Parse(words[2], CultureInfo.InvariantCulture);
            Frames(1f / FramesPerSecond);
        }
        else if (command.Contains('='))
            TypeInto(command.Substring(0, command.IndexOf('=')), command.Substring(command.IndexOf('=') + 1));
        else
            Press(command);
        // Every command, including one that found no button or field, is followed by one second
        // (30 frames) of play.
        Frames(1f);
    }

    /// <summary>
    /// Sets the text of the first object, in Objects order, that has this name and an InputField;
    /// the object need not be shown or active. Run passes everything after the first '=', so
    /// "LoanInput=a=b" types "a=b".
    /// </summary>
    static void TypeInto(string field, string text)
    {
        foreach (GameObject g in Objects())
            if (g.name == field && g.GetComponent<InputField>() is InputField input)
            {
                input.text = text;
                return;
            }
        Console.WriteLine("no input field: " + field);
    }

    /// <summary>
    /// Presses the button that calls the named public method; among several, a shown one, the
    /// newest first. "Object.Method" picks the object.
    /// </summary>
    static void Press(string command)
    {
        // Splits at the last dot, so "A.B.Method" looks for an object named "A.B". With no dot,
        // dot is -1 and the whole command is the method name.
        int dot = command.LastIndexOf('.');
        string objectName = dot < 0 ? null : command.Substring(0, dot);
        string method = command.Substring(dot + 1);
        Action click = null;
        // An OnClick entry is used only when no object is named and a shown object bears the
        // entry's key as its name.
        if (objectName == null && GameScene.Current.OnClick.TryGetValue(method, out Action wired) && Find(g => g.name == method && Shown(g)) != null)
            click = wired;
        // Otherwise the last shown object with a matching handler wins. Failing that, the last
        // active object with one wins, even if it is hidden by zero scale.
        GameObject target = click != null ? null : Find(g => Shown(g) && Handler(g, objectName, method) != null) ?? Find(g => Handler(g, objectName, method) != null);
        if (target != null)
        {
            (MonoBehaviour owner, MethodInfo handler) = Handler(target, objectName, method).Value;
            click = () => handler.Invoke(owner, null);
        }
        if (click == null)
        {
            Console.WriteLine("no button: " + command);
            return;
        }
        // The click runs with the mouse down and the pointer over the UI, which is what scripts
        // checking input during the click or its frame would see for a real tap; Frames clears
        // both after that one frame.
        Input.mouseButton = true;
        EventSystem.current.pointerOverUI = true;
        try
        {
            click();
        }
        catch (Exception e)
        {
            // Logged instead of rethrown, so one failing handler does not end the session.
            // GetBaseException unwraps the TargetInvocationException that reflection adds around
            // the handler's own exception.
            Console.Error.WriteLine(e.GetBaseException());
        }
        Frames(1f / FramesPerSecond);
    }

    static (MonoBehaviour, MethodInfo)? Handler(GameObject g, string objectName, string method)
    {
        // && binds before ||. With no objectName, any name passes, but an inactive object is
        // always rejected.
        if (objectName != null && g.name != objectName || !g.activeInHierarchy)
            return null;
        foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>())
        {
            // Only public, parameterless instance methods count, and only those declared outside
            // MonoBehaviour's assembly, which excludes the engine's own members. The first
            // component in component order wins.
            MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, System.Type.EmptyTypes, null);
            if (m != null && m.DeclaringType.Assembly != typeof(MonoBehaviour).Assembly)
                return (mb, m);
        }
        return null;
    }

    /// <summary>
    /// Searches from the end of Objects, so later roots, and later children within a root, are
    /// preferred.
    /// </summary>
    static GameObject Find(Predicate<GameObject> match)
    {
        List<GameObject> all = Objects();
        for (int i = all.Count - 1; i >= 0; i--)
            if (match(all[i]))
                return all[i];
        return null;
    }

    /// <summary>
    /// Every object of the scene, parents before their children.
    /// </summary>
    public static List<GameObject> Objects()
    {
        var all = new List<GameObject>();
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
            Collect(root.transform, all);
        return all;
    }

    /// <summary>
    /// Depth-first, each object before its children and children in index order; this order is what
    /// makes Find favour later objects.
    /// </summary>
    static void Collect(Transform t, List<GameObject> all)
    {
        all.Add(t.gameObject);
        for (int i = 0; i < t.childCount; i++)
            Collect(t.GetChild(i), all);
    }

    /// <summary>
    /// Active, and neither it nor a parent shrunk to nothing.
    /// </summary>
    public static bool Shown(GameObject g)
    {
        if (!g.activeInHierarchy)
            return false;
        // Only the x scale is checked. Any object or ancestor with |x| below 0.01, such as those
        // Make creates at scale 0, counts as hidden.
        for (Transform t = g.transform; t != null; t = t.parent)
            if (Math.Abs(t.localScale.x) < 0.01f)
                return false;
        return true;
    }

    /// <summary>
    /// The scene's name, each shown Text as "name: text", and a line for the world.
    /// </summary>
    public static string Screen()
    {
        // Starts with a heading such as "== Home ==". Each shown Text follows on one line of its
        // own, with its newlines turned into " | ".
        var screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + " ==\n");
        foreach (GameObject g in Objects())
            if (g.GetComponent<Text>() is Text text && Shown(g))
                screen.Append(g.name).Append(": ").Append(text.text.Replace("\n", " | ")).Append('\n');
        GameScene scene = GameScene.Current;
        var people = new List<string>();
        foreach (GameObject person in scene.People)
            if (Shown(person))
                people.Add(person.name);
        // Only the colour's r, g and b are printed, to two decimals. The lamps are reported from
        // Lamps[0] alone, and people are listed by name only while shown.
        Color sun = scene.Sun.GetComponent<Light>().color;
        screen.Append(string.Format(CultureInfo.InvariantCulture,
            "world: camera {0} | sun ({1:0.00}, {2:0.00}, {3:0.00}) | lamps {4} | cat {5} | people: {6}",
            Place(scene.MainCamera), sun.r, sun.g, sun.b, scene.Lamps[0].activeInHierarchy ? "on" : "off", Place(scene.CatObject), string.Join(" ", people)));
        return screen.ToString();
    }

    /// <summary>
    /// Prints one decimal and drops trailing zeros, so the camera's starting position prints as (0,
    /// 60, -40).
    /// </summary>
    static string Place(GameObject g)
    {
        Vector3 p = g.transform.position;
        return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#})", p.x, p.y, p.z);
    }
}
