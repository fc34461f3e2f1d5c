// Stands in for the game, Unity, MelonLoader and BoneLib; the start plays the game.
using System.Collections;
using BoneLib;
using BoneLib.BoneMenu;
using UnityEngine;

const string vignette = "RigManager(bonelab) [0]/VRControllerRig/TrackingSpace/Headset/Vignetter(Clone)";
new NoVignette.NoVignette().OnInitializeMelon();
var toggle = (BoolElement)((Page)Page.Root.Elements[0]).Elements[0];
var line = "rig";
do
{
    if (line == "rig")
    {
        GameObject.Scene[vignette] = new GameObject();
        Hooking.OnUIRigCreated();
    }
    else toggle.Press();
    Console.WriteLine($"switch {toggle.Value}, vignette {(GameObject.Find(vignette) == null ? "hidden" : "shown")}");
}
while ((line = Console.ReadLine()) != null);

namespace UnityEngine
{
    public enum Color { red, white }

    public record WaitForSeconds(float Seconds);

    public class GameObject
    {
        public static Dictionary<string, GameObject> Scene { get; } = new();
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        // As in Unity, only active objects are found.
        public static GameObject Find(string path) => Scene.TryGetValue(path, out var g) && g.activeSelf ? g : null;
    }
}

namespace MelonLoader
{
    public abstract class MelonMod
    {
        public virtual void OnInitializeMelon() { }
    }

    public static class MelonPreferences
    {
        /// <summary>
        /// Each category gets its own key=value file here, unlike MelonLoader, which keeps all
        /// categories together in one TOML file.
        /// </summary>
        public static MelonPreferences_Category CreateCategory(string name) => new(name + ".cfg");
    }

    public class MelonPreferences_Category(string file)
    {
        readonly Dictionary<string, object> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => (object)p[1])
            : new();

        public MelonPreferences_Entry<T> CreateEntry<T>(string name, T defaultValue)
        {
            values[name] = values.TryGetValue(name, out var saved) ? Convert.ChangeType(saved, typeof(T)) : defaultValue;
            return new(values, name);
        }

        public void SaveToFile(bool announce) => File.WriteAllLines(file, values.Select(p => $"{p.Key}={p.Value}"));
    }

    public class MelonPreferences_Entry<T>(Dictionary<string, object> values, string name)
    {
        public T Value { get => (T)values[name]; set => values[name] = value; }
    }

    public static class MelonCoroutines
    {
        /// <summary>
        /// Runs the whole routine at once, blocking the caller through each WaitForSeconds, unlike
        /// MelonLoader, which steps it once per frame and returns at once.
        /// </summary>
        public static void Start(IEnumerator routine)
        {
            while (routine.MoveNext())
                if (routine.Current is WaitForSeconds wait) Thread.Sleep(TimeSpan.FromSeconds(wait.Seconds));
        }
    }
}

namespace BoneLib
{
    public static class Hooking
    {
        public static Action OnUIRigCreated;
    }
}

namespace BoneLib.BoneMenu
{
    public class Page
    {
        public static Page Root { get; } = new();
        public List<object> Elements { get; } = new();

        public Page CreatePage(string name, Color color) => Add(new Page());
        public BoolElement CreateBool(string name, Color color, bool value, Action<bool> callback) => Add(new BoolElement(value, callback));

        T Add<T>(T element) { Elements.Add(element); return element; }
    }

    public class BoolElement(bool value, Action<bool> callback)
    {
        public bool Value { get; private set; } = value;

        public void Press() => callback(Value = !Value);
    }
}
