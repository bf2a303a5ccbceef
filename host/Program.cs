// The game's start: registers the scene builders, loads MainMenu and runs frames from typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static void Main(string[] args)
    {
        int prefs = Array.IndexOf(args, "--prefs");
        Start(prefs >= 0 ? args[prefs + 1] : "playerprefs.txt");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try { Console.Write(Command(line)); }
            catch (FormatException e) { Console.WriteLine(e.Message); }
        }
        if (!Engine.quit) Application.Quit();
    }

    /// <summary>A new start of the game with the save at prefsPath.</summary>
    public static void Start(string prefsPath)
    {
        Engine.Reset();
        PlayerPrefs.FilePath = prefsPath;
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        // The load, then the scene's first frame, before any input.
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>One typed command; returns what it prints.</summary>
    public static string Command(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0])
        {
            case "click" when w.Length >= 3:
                return Click(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null);
            case "mouse" when w.Length == 3:
                Engine.Click(F(1), F(2));
                return "";
            case "drag" when w.Length == 4:
                return Drag(w[1], F(2), F(3));
            case "wait" when w.Length == 2:
                for (int i = (int)Math.Round(F(1) / Engine.step); i > 0 && !Engine.quit; i--) Engine.Frame();
                return "";
            case "show":
                return Show();
            case "quit":
                Application.Quit();
                return "";
        }
        return "commands: click <object> <method> [argument] | mouse <x> <y> | drag <object> <x> <y> | wait <seconds> | show | quit\n";
    }

    // What a button's onClick does: a public method of a component on the named active object
    // (a slider's or toggle's value too: set_value, set_isOn).
    static string Click(string name, string method, string argument)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) return $"no active object {name}\n";
        int count = argument == null ? 0 : 1;
        foreach (Component m in go.GetComponents<Component>())
        {
            MethodInfo info = m.GetType().GetMethods().FirstOrDefault(i => i.Name == method && i.GetParameters().Length == count);
            if (info == null) continue;
            object[] args = count == 0 ? new object[0] : new[] {
                Convert.ChangeType(argument, info.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            try { info.Invoke(m, args); }
            catch (TargetInvocationException e) { Engine.Log(e.InnerException); }
            Engine.Frame();
            return "";
        }
        return $"{name} has no {method}\n";
    }

    static string Drag(string name, float x, float y)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) return $"no active object {name}\n";
        var data = new PointerEventData { position = new Vector2(x, y) };
        foreach (IBeginDragHandler h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
        Input.mousePosition = new Vector3(x, y, 0);
        foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(data);
        Engine.Frame();
        foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
        Engine.Frame();
        return "";
    }

    static string Screen(Vector3 p) => $"{p.x:0},{p.y:0}";

    // The active scene and what each active object shows.
    static string Show()
    {
        var sb = new StringBuilder($"scene {SceneManager.GetActiveScene().name}\n");
        Camera camera = Camera.main;
        foreach (GameObject go in Engine.Objects)
        {
            var parts = go.GetComponents<Component>().Select(c => c switch
            {
                Button _ => $"button \"{go.transform.GetChild(0).GetComponent<Text>().text}\"",
                Text t when t.text != "" && go.transform.parent?.GetComponent<Button>() == null => $"\"{t.text}\"" + (t.color.a < 1 ? $" (alpha {t.color.a:0.##})" : ""),
                TextMeshProUGUI t => $"\"{t.text}\"",
                Slider s => $"slider {s.value:0.###}",
                Toggle t => t.isOn ? "on" : "off",
                SpriteRenderer r when r.sprite != null && camera != null => $"{r.sprite.name} at {Screen(camera.WorldToScreenPoint(go.transform.position))}",
                PlayerHP p => $"HP {p.CurrentHP}/{p.MaxHP}",
                PlayerGold g => $"gold {g.CurrentGold}",
                PlayerJewelry j => $"gems {j.CurrentJewelry}",
                _ => null,
            }).Where(p => p != null).ToList();
            if (parts.Count > 0) sb.Append($"{go.name}: {string.Join(", ", parts)}\n");
        }
        return sb.ToString();
    }
}
