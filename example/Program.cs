using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: loads the scene, then reads one line at a time from standard input: the app's
/// messages (NAME.Method [arg]) and the commands wait, look, touch, release and show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        ArScene.Load();
        string line;
        while ((line = Console.ReadLine()) != null) Execute(line.Trim());
    }

    public static void Execute(string line)
    {
        string[] word = line.Split(' ', 2);
        string rest = word.Length > 1 ? word[1] : string.Empty;
        switch (word[0])
        {
            case "":
                return;
            case "wait":
                Engine.RunFrames((int)Math.Round(Number(rest) / Engine.Step));
                return;
            case "look":
                Transform to = Find(rest)?.transform;
                if (to != null) Find("Main Camera").transform.LookAt(to);
                return;
            case "touch":
                string[] xy = rest.Split(' ');
                Input.Touch(Number(xy[0]), Number(xy[1]));
                return;
            case "release":
                Input.Release();
                return;
            case "show":
                Show(Find(rest)?.transform, string.Empty);
                return;
        }
        int dot = line.IndexOf('.');
        if (dot < 0) { Console.WriteLine("unknown: " + line); return; }
        string name = line.Substring(0, dot);
        string[] call = line.Substring(dot + 1).Split(' ', 2);
        string arg = call.Length > 1 ? call[1] : string.Empty;
        GameObject target = GameObject.Find(name);
        if (target != null) { target.SendMessage(call[0], arg); return; }
        // No object by that name: a public static method of that script class, as the SDK calls.
        MethodInfo method = typeof(OverAll).Assembly.GetType(name)?.GetMethod(call[0], BindingFlags.Public | BindingFlags.Static);
        if (method == null) Console.WriteLine("no object or class for: " + line);
        else method.Invoke(null, method.GetParameters().Length == 0 ? null : new object[] { arg });
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Any object of the scene by name, an active one first.</summary>
    static GameObject Find(string name)
    {
        GameObject found = Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
        if (found == null) Console.WriteLine("no object " + name);
        return found;
    }

    static void Show(Transform t, string indent)
    {
        if (t == null) return;
        GameObject g = t.gameObject;
        Console.WriteLine(indent + g.name + (g.activeSelf ? " on" : " off") + " pos " + t.localPosition + " scale "
            + t.localScale + " facing " + t.forward + " " + string.Join(", ", g.GetComponents<Component>().Skip(1)));
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }
}
