// The start: a console host that plays the engine's part. It builds each scene in code (Scenes.cs),
// plays the frames and turns typed commands into clicks, mouse drags and contacts.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Host
{
    const float Frame = 1 / 60f;
    static GameObject pressed;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Do(line);
    }

    /// <summary>Fills the build list once and loads the main menu, as the engine loads scene 0.</summary>
    public static void Start()
    {
        Engine.Reset();
        if (SceneManager.buildList.Count == 0)
        {
            Prefabs();
            SceneManager.buildList.AddRange(new (string, Action)[] {
                ("MainMenu", MainMenu), ("Play", Play), ("Shop", ShopScene), ("Help", Help),
                ("MenuStage_1", () => MenuStage(2, true)), ("MenuStage_2", () => MenuStage(1, false)),
                ("1_1", Level1_1), ("1_2", Level1_2), ("2_1", Level2_1) });
            SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("scene: " + scene.name);
        }
        SceneManager.LoadScene(0);
        Engine.PlayFrame(Frame);
    }

    /// <summary>Carries out one command line, then plays a frame (wait plays its own).</summary>
    public static void Do(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        string rest = string.Join(" ", w.Skip(1));
        try
        {
            switch (w[0])
            {
                case "click":
                    Button button = Find(rest).GetComponent<Button>() ?? throw new ArgumentException(rest + " is no button");
                    if (!button.interactable) { Console.WriteLine(rest + " is not interactable"); break; }
                    Console.WriteLine("click " + rest);
                    button.onClick.Invoke();
                    break;
                case "type":
                    string text = string.Join(" ", w.Skip(2));
                    Find(w[1]).GetComponent<InputField>().text = text;
                    Console.WriteLine(w[1] + " = " + text);
                    break;
                case "press":
                    pressed = Find(string.Join(" ", w.Skip(1).SkipLast(2)));
                    Mouse(w, "OnMouseDown");
                    break;
                case "drag": Mouse(w, "OnMouseDrag"); break;
                case "leave": Mouse(w, "OnMouseExit"); break;
                case "release": Mouse(w, "OnMouseUp"); pressed = null; break;
                case "hit": Contact(w[1], w[2], false); break;
                case "enter": Contact(w[1], w[2], true); break;
                case "wait":
                    float seconds = float.Parse(rest, CultureInfo.InvariantCulture);
                    Console.WriteLine("wait " + rest + " s");
                    for (int i = 0; i < Math.Round(seconds / Frame); i++) Engine.PlayFrame(Frame);
                    return;
                case "show": Show(rest); break;
                default: Console.WriteLine("unknown command: " + w[0]); break;
            }
        }
        catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        Engine.PlayFrame(Frame);
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object " + name);

    static void Mouse(string[] w, string message)
    {
        if (!pressed) throw new InvalidOperationException("the mouse is not down on an object");
        if (w.Length >= 3)
            Input.mousePosition = new Vector3(float.Parse(w[^2], CultureInfo.InvariantCulture), float.Parse(w[^1], CultureInfo.InvariantCulture));
        Console.WriteLine(message + " on " + pressed.name + " at " + Input.mousePosition);
        pressed.SendMessage(message);
    }

    static void Contact(string a, string b, bool trigger)
    {
        GameObject x = Find(a), y = Find(b);
        Collider2D cx = x.GetComponent<Collider2D>(), cy = y.GetComponent<Collider2D>();
        if (Physics2D.GetIgnoreCollision(cx, cy)) { Console.WriteLine("no contact between " + a + " and " + b); return; }
        Console.WriteLine((trigger ? "enter " : "hit ") + a + " " + b);
        if (trigger)
        {
            x.SendMessage("OnTriggerEnter2D", cy);
            y.SendMessage("OnTriggerEnter2D", cx);
        }
        else
        {
            x.SendMessage("OnCollisionEnter2D", new Collision2D(y));
            y.SendMessage("OnCollisionEnter2D", new Collision2D(x));
        }
    }

    static void Show(string name)
    {
        if (name == "")
        {
            Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
            foreach (GameObject g in GameObject.All())
            {
                string indent = "  ";
                for (Transform t = g.transform.parent; t != null; t = t.parent) indent += "  ";
                Console.WriteLine(indent + g.name + (g.activeInHierarchy ? "" : " (inactive)"));
            }
            return;
        }
        GameObject found = GameObject.All().FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object " + name);
        foreach (GameObject g in found.GetComponentsInChildren<Transform>().Select(t => t.gameObject))
        {
            Console.WriteLine(g.name + " at " + g.transform.position + " (tag " + g.tag + (g.activeSelf ? "" : ", inactive") + ")");
            foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
            {
                string members = "";
                for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (MemberInfo m in t.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
                        if (m is FieldInfo f) members += ", " + f.Name + " " + Format(f.GetValue(c));
                        else if (m is PropertyInfo p && p.GetIndexParameters().Length == 0) members += ", " + p.Name + " " + Format(p.GetValue(c));
                string state = c.ToString() == c.name ? "" : " " + c;
                Console.WriteLine("  " + c.GetType().Name + state + (members == "" ? "" : ":" + members.Substring(1)));
            }
        }
    }

    static string Format(object value) => value switch
    {
        null => "none",
        UnityEngine.Object o => o ? o.name : "none",
        string s => "\"" + s + "\"",
        IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]",
        _ => value.ToString(),
    };
}
