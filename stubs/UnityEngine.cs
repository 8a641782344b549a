// Stand-in for the Unity engine: no renderer and no frame loop, only the members that the game's
// scripts call. Awake runs as in Unity; PlayerPrefs are kept in memory for the run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

  public class Object {
    public string name;

    public static void DontDestroyOnLoad(Object target) {
    }

    /// <summary>
    /// Only a null reference gives false here; in Unity a destroyed object also compares as false.
    /// </summary>
    public static implicit operator bool(Object exists) {
      return exists is not null;
    }
  }

  public class Component : Object {
    internal bool awoken;
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
  }

  public class MonoBehaviour : Component {
  }

  public class GameObject : Object {
    public Transform transform = new Transform();
    List<Component> components = new List<Component>();
    bool active = true;

    public GameObject(string name = "New Game Object") {
      this.name = name;
    }

    public T AddComponent<T>() where T : Component, new() {
      T component = new T();
      component.gameObject = this;
      components.Add(component);
      if (active)
        Wake(component);
      return component;
    }

    public T GetComponent<T>() where T : Component {
      return components.OfType<T>().FirstOrDefault();
    }

    public void SetActive(bool value) {
      active = value;
      if (active)
        components.ForEach(Wake);
    }

    // A component's Awake runs once, the first time its object is active.
    static void Wake(Component component) {
      if (component.awoken)
        return;
      component.awoken = true;
      component.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
    }
  }

  public class Transform {
    public Vector3 localPosition;
    public Vector3 localScale = Vector3.one;
  }

  public struct Vector3 {
    public float x, y, z;

    public Vector3(float x, float y, float z) {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    public static Vector3 one { get { return new Vector3(1, 1, 1); } }

    public override string ToString() {
      return "(" + x + ", " + y + ", " + z + ")";
    }
  }

  /// <summary>
  /// The seconds are ignored; in Unity the coroutine that yields this resumes after that many
  /// seconds.
  /// </summary>
  public class WaitForSeconds {
    public WaitForSeconds(float seconds) {
    }
  }

  public static class PlayerPrefs {
    static Dictionary<string, object> prefs = new Dictionary<string, object>();

    public static int GetInt(string key, int defaultValue = 0) {
      return prefs.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
    }

    public static void SetInt(string key, int value) {
      prefs[key] = value;
    }

    public static string GetString(string key, string defaultValue = "") {
      return prefs.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
    }

    public static void SetString(string key, string value) {
      prefs[key] = value;
    }

    public static void DeleteAll() {
      prefs.Clear();
    }
  }

  public static class Application {
    public static void OpenURL(string url) {
      // Prints the address instead of opening it in a browser or app as Unity does.
      Console.WriteLine("OpenURL " + url);
    }
  }

  public static class Debug {
    public static void Log(object message) {
      Console.WriteLine(message);
    }
  }
}
