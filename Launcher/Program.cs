using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: does Unity's part. It loads the scene, then runs the player loop at 30 frames a second
/// until Application.Quit or the end of input. Between frames it reads commands from standard input,
/// the stand-in's touch screen and display:
/// click NAME (NGUI touch: OnPress(true), OnPress(false), OnClick; with no such object, the IMGUI button
/// so captioned in the last frame) | press NAME SECONDS (OnPress(true), frames run, OnPress(false), and
/// OnClick unless held for a long press) | input NAME TEXT (typed, then confirmed) | drag NAME X Y (the
/// mouse pressed on NAME, moved to screen point X Y, released) | add NAME TYPE... (a scene object with
/// those components) | wait SECONDS | tree [NAME] | quit.
/// A NAME may be a path matched at its end (Board(Clone)/Root/Btn) and end in #N, the N-th active match.
/// tree prints the active hierarchy with each label's text and each sprite's or texture's name, then
/// the texts that the last frame's OnGUI drew.
/// </summary>
public static class Program
{
    /// <summary>
    /// UIEventListener's long press: a press held this long ends without a click, as the game's long
    /// presses (card tips) take the place of the click.
    /// </summary>
    private const float LongPress = 0.5f;
    private static readonly Queue<Action> _steps = new Queue<Action>();
    private static float _waitUntil;

    static Program()
    {
        PlayerLoop.AfterFrame += Step;
    }

    public static void Main(string[] args)
    {
        BlockingCollection<string> lines = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lines.Add(line);
            }
            lines.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        Scene.Load();
        DateTime start = DateTime.UtcNow;
        long frame = 0;
        while (!PlayerLoop.QuitRequested)
        {
            if (_steps.Count == 0 && Time.realtimeSinceStartup >= _waitUntil)
            {
                string line;
                if (lines.TryTake(out line))
                {
                    if (!Run(line.Trim()))
                    {
                        break;
                    }
                    continue;
                }
                if (lines.IsCompleted)
                {
                    break;
                }
            }
            PlayerLoop.RunFrame();
            frame++;
            TimeSpan ahead = start.AddSeconds(frame / 30.0) - DateTime.UtcNow;
            if (ahead > TimeSpan.Zero)
            {
                Thread.Sleep(ahead);
            }
        }
    }

    /// <summary>
    /// After each frame, once any wait is over: the next step of a command that spans frames.
    /// </summary>
    private static void Step()
    {
        if (_steps.Count > 0 && Time.realtimeSinceStartup >= _waitUntil)
        {
            _steps.Dequeue()();
        }
    }

    /// <summary>
    /// Runs one command; false ends the program.
    /// </summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        GameObject target = words.Length > 1 ? FindActive(words[1]) : null;
        switch (words[0])
        {
            case "quit":
                return false;
            case "wait":
                _waitUntil = Time.realtimeSinceStartup + float.Parse(words[1], CultureInfo.InvariantCulture);
                return true;
            case "produce":
                DataProduceExample.Run(words[1], words.Length > 2 ? words[2] : string.Empty);
                return true;
            case "tree":
                Console.Write(Tree(words.Length > 1 ? target : null));
                return true;
            case "add":
                GameObject added = new GameObject(words[1]);
                foreach (string typeName in (words.Length > 2 ? words[2] : "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    Type type = FindComponentType(typeName);
                    if (type == null)
                    {
                        Console.WriteLine("no component type named " + typeName);
                        continue;
                    }
                    added.AddComponent(type);
                }
                return true;
        }
        if (target == null)
        {
            if (words[0] != "click" || !GUI.ClickButton(words[1]))
            {
                Console.WriteLine("no active object named " + (words.Length > 1 ? words[1] : "?"));
            }
            return true;
        }
        switch (words[0])
        {
            case "click":
                target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
                Release(target, true);
                break;
            case "press":
                float seconds = float.Parse(words[2], CultureInfo.InvariantCulture);
                target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
                _waitUntil = Time.realtimeSinceStartup + seconds;
                _steps.Enqueue(() => Release(target, seconds < LongPress));
                break;
            case "input":
                // Typed and confirmed, as with the Enter key.
                UIInput field = target.GetComponent<UIInput>();
                field.value = words.Length > 2 ? words[2] : string.Empty;
                field.Submit();
                break;
            case "drag":
                string[] xy = words[2].Split(' ');
                Vector3 from = Camera.main != null ? Camera.main.WorldToScreenPoint(target.transform.position) : Vector3.zero;
                Vector3 to = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0f);
                Input.SetMouse(from, true, target);
                _steps.Enqueue(() => Input.SetMouse(to, true, target));
                _steps.Enqueue(() => Input.SetMouse(to, false, target));
                _steps.Enqueue(() => { });
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        return true;
    }

    /// <summary>
    /// The end of a press: OnPress(false), then OnClick if asked.
    /// </summary>
    private static void Release(GameObject target, bool click)
    {
        target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        if (click)
        {
            target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// A component type so named (without namespace) in the loaded assemblies, the engine's included.
    /// </summary>
    private static Type FindComponentType(string name)
    {
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            foreach (Type type in assembly.GetTypes())
            {
                if (type.Name == name && typeof(Component).IsAssignableFrom(type))
                {
                    return type;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The first active object so named, searching the scene's hierarchy depth first. The name may be
    /// a path matched at its end ("Board(Clone)/Root/Btn") and end in "#N" for the N-th such object.
    /// </summary>
    public static GameObject FindActive(string name)
    {
        int count = 1;
        int hash = name.LastIndexOf('#');
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out count))
        {
            name = name.Substring(0, hash);
        }
        else
        {
            count = 1;
        }
        string[] path = name.Split('/');
        foreach (GameObject root in PlayerLoop.Roots)
        {
            GameObject found = FindActive(root.transform, path, ref count);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    private static GameObject FindActive(Transform node, string[] path, ref int count)
    {
        if (!node.gameObject.activeInHierarchy)
        {
            return null;
        }
        if (EndsWith(node, path) && --count == 0)
        {
            return node.gameObject;
        }
        foreach (Transform child in node)
        {
            GameObject found = FindActive(child, path, ref count);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Whether the object's path from the scene root ends with the path's names.
    /// </summary>
    private static bool EndsWith(Transform node, string[] path)
    {
        for (int i = path.Length - 1; i >= 0; i--, node = node.parent)
        {
            if (node == null || node.name != path[i])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The active hierarchy under root (the whole scene when null), one object a line, with each
    /// sprite's or texture's name and each label's text; for the whole scene, then the texts that the
    /// last frame's OnGUI drew, under "GUI".
    /// </summary>
    public static string Tree(GameObject root)
    {
        StringBuilder text = new StringBuilder();
        if (root != null)
        {
            Tree(root.transform, 0, text);
        }
        else
        {
            foreach (GameObject go in PlayerLoop.Roots)
            {
                Tree(go.transform, 0, text);
            }
            if (GUI.lastFrameTexts.Count > 0)
            {
                text.AppendLine("GUI");
                foreach (string drawn in GUI.lastFrameTexts)
                {
                    text.Append("  ").AppendLine(drawn);
                }
            }
        }
        return text.ToString();
    }

    private static void Tree(Transform node, int depth, StringBuilder text)
    {
        if (!node.gameObject.activeInHierarchy)
        {
            return;
        }
        text.Append(' ', depth * 2).Append(node.name);
        UISprite sprite = node.GetComponent<UISprite>();
        if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
        {
            text.Append(" [sprite ").Append(sprite.spriteName).Append(']');
        }
        UITexture texture = node.GetComponent<UITexture>();
        if (texture != null && texture.mainTexture != null)
        {
            text.Append(" [texture ").Append(texture.mainTexture.name).Append(']');
        }
        UILabel label = node.GetComponent<UILabel>();
        if (label != null)
        {
            text.Append(": ").Append(label.text);
        }
        text.AppendLine();
        foreach (Transform child in node)
        {
            Tree(child, depth + 1, text);
        }
    }
}
