// Stand-in for the Unity engine: only what the scripts and the example use, and the frame loop that
// the engine would run. No hierarchy, rendering, physics or audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum KeyCode { Escape }

public enum AndroidActivityIndicatorStyle { Large }

public class Behaviour
{
    public GameObject gameObject;
    public bool enabled = true;
}

public class AudioSource : Behaviour { }

public class MonoBehaviour : Behaviour
{
    internal bool started;
    internal List<IEnumerator> coroutines = new List<IEnumerator>();

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            coroutines.Add(routine);
    }
}

public class GameObject
{
    public string name;
    public bool activeInHierarchy = true;
    internal List<Behaviour> components = new List<Behaviour>();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
    }

    public void SetActive(bool value) { activeInHierarchy = value; }

    public T AddComponent<T>() where T : Behaviour, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Behaviour
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.Find(o => o.activeInHierarchy && o.name == name);
    }
}

// The engine's part: the loaded scene's objects and one frame of the loop.
public static class Engine
{
    public const float frameTime = 0.02f;
    public static List<GameObject> objects = new List<GameObject>();
    public static Action<int> buildScene;
    public static bool quit;

    public static void Frame()
    {
        List<MonoBehaviour> fresh;
        while ((fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0)
            foreach (var behaviour in fresh)
            {
                // Each new behaviour gets Awake then Start before the next one's Awake, whereas
                // Unity runs every Awake in a scene before any Start.
                behaviour.started = true;
                Call(behaviour, "Awake");
                Call(behaviour, "Start");
            }
        var all = Behaviours();
        // Update runs on every behaviour of an active object, even one whose enabled is false,
        // which Unity would skip.
        foreach (var behaviour in all)
            Call(behaviour, "Update");
        foreach (var behaviour in all)
            foreach (var routine in behaviour.coroutines.ToList())
            {
                var wait = routine.Current as WaitForSeconds;
                if (wait != null && (wait.seconds -= frameTime * Time.timeScale) > 0)
                    continue;
                if (!routine.MoveNext())
                    behaviour.coroutines.Remove(routine);
            }
    }

    public static List<MonoBehaviour> Behaviours()
    {
        return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
    }

    static void Call(MonoBehaviour behaviour, string method)
    {
        var found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (found != null)
            found.Invoke(behaviour, null);
    }
}

public static class Application
{
    public static int loadedLevel;

    public static void LoadLevel(int index)
    {
        loadedLevel = index;
        Engine.objects = new List<GameObject>();
        Engine.buildScene(index);
    }

    /// <summary>
    /// Only sets the flag that ends the example's input loop; Unity's Quit closes a built player.
    /// </summary>
    public static void Quit() { Engine.quit = true; }
}

public static class PlayerPrefs
{
    public static Dictionary<string, int> ints = new Dictionary<string, int>();

    public static int GetInt(string key) { return ints.GetValueOrDefault(key); }

    public static void SetInt(string key, int value) { ints[key] = value; }
}

public static class Time
{
    public static float timeScale = 1;
}

public static class Input
{
    public static KeyCode? down, up;

    public static bool GetKeyDown(KeyCode key) { return down == key; }

    public static bool GetKeyUp(KeyCode key) { return up == key; }
}

public class WaitForSeconds
{
    public float seconds;

    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public static class Handheld
{
    public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }

    public static void StartActivityIndicator()
    {
        Console.WriteLine("Handheld: activity indicator started");
    }
}
