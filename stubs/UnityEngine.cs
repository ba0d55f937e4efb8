// Stand-in for the Unity engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
    public static void Destroy(GameObject obj) {
        // Removes the object and calls OnDestroy at once. Unity defers destruction until the end
        // of the frame.
        DontDestroyOnLoad(obj);
        obj.SendMessage("OnDestroy");
    }

    public static void DontDestroyOnLoad(GameObject obj) { GameObject.Scene.Remove(obj); }
}

public class GameObject : Object {
    public static readonly List<GameObject> Scene = new();
    private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private Component component;
    private readonly string name;

    public GameObject(string name) {
        this.name = name;
        Scene.Add(this);
    }

    public void SetActive(bool value) { Debug.Log(name + " active: " + value); }

    public Component AddComponent(Type type) {
        // Holds only one component per object, so SendMessage reaches only the last one added.
        // Unity reaches all components.
        Component component = this.component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        foreach (FieldInfo field in type.GetFields(All).Where(field => field.IsDefined(typeof(SerializeField)))) {
            field.SetValue(component, new GameObject(field.Name).AddComponent(field.FieldType));
        }
        SendMessage("Awake");
        return component;
    }

    public void SendMessage(string methodName, params object[] args) { component?.GetType().GetMethod(methodName, All)?.Invoke(component, args); }
}

public class Component : Object { public GameObject gameObject; }
public class MonoBehaviour : Component { public static void print(object message) { Debug.Log(message); } }
public class SerializeField : Attribute { }
public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }
public static class Application { public static void OpenURL(string url) { Debug.Log("OpenURL " + url); } }

public static class PlayerPrefs {
    private const string FileName = "playerprefs.txt";
    private static readonly Dictionary<string, int> prefs = File.Exists(FileName) ? File.ReadLines(FileName).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new();
    public static int GetInt(string key, int defaultValue) { return prefs.GetValueOrDefault(key, defaultValue); }
    public static void SetInt(string key, int value) { prefs[key] = value; }
    public static void Save() { File.WriteAllLines(FileName, prefs.Select(pair => pair.Key + "=" + pair.Value)); }
}

public enum KeyCode { Escape = 27 }

public static class Input {
    public static KeyCode PressedKey;
    public static bool GetKeyDown(KeyCode key) { return key == PressedKey; }
}
