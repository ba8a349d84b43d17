using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: does Unity's part. It loads the scene, then runs the player loop at 30 frames a second
/// until Application.Quit or the end of input. Between frames it reads commands from standard input,
/// the stand-in's touch screen and display:
/// click NAME | input NAME TEXT (typed, then confirmed) | drag NAME X Y | wait SECONDS | tree [NAME] | quit
/// </summary>
public static class Program
{
    private static readonly Queue<Action> _steps = new Queue<Action>();
    private static float _waitUntil;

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
            if (_steps.Count > 0)
            {
                _steps.Dequeue()();
            }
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
        }
        if (target == null)
        {
            Console.WriteLine("no active object named " + (words.Length > 1 ? words[1] : "?"));
            return true;
        }
        switch (words[0])
        {
            case "click":
                target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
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
    /// The first active object so named, searching the scene's hierarchy depth first.
    /// </summary>
    public static GameObject FindActive(string name)
    {
        foreach (GameObject root in PlayerLoop.Roots)
        {
            GameObject found = FindActive(root.transform, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    private static GameObject FindActive(Transform node, string name)
    {
        if (!node.gameObject.activeInHierarchy)
        {
            return null;
        }
        if (node.name == name)
        {
            return node.gameObject;
        }
        foreach (Transform child in node)
        {
            GameObject found = FindActive(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// The active hierarchy under root (the whole scene when null), one object a line, with each
    /// label's text.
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
