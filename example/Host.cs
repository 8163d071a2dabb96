/*
 * Drives the engine from text commands. The constructor starts the engine with Scenes.Build as the
 * scene loader, which loads scene 0 and runs one frame. Each Run call splits a line on spaces and
 * hands it to RunFrames, Send or Show according to its first word. RunFrames holds the given input
 * for every frame it runs and then prints a status line. Every reply goes to the writer given at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's side of the engine: it starts the engine at scene 0 and runs the commands
/// "N [KEY|BUTTON|Axis=value ...]", "send OBJECT METHOD [INT]" and "show OBJECT".
/// </summary>
public class Host
{
    TextWriter output;

    public Host(TextWriter output)
    {
        this.output = output;
        Engine.Start(Scenes.Build);
    }

    public void Run(string line)
    {
        List<string> words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        if (words.Count == 0)
        {
            return;
        }
        // A leading non-negative integer is a frame count and takes precedence over every other
        // reading: "3 W" runs three frames holding W, while "-1" falls through to the
        // unknown-command reply.
        if (int.TryParse(words[0], out int frames) && frames >= 0)
        {
            RunFrames(frames, words.Skip(1));
        }
        else if (words[0] == "send" && words.Count >= 3)
        {
            Send(words.Skip(1).ToList());
        }
        else if (words[0] == "show" && words.Count >= 2)
        {
            Show(string.Join(" ", words.Skip(1)));
        }
        else
        {
            output.WriteLine("unknown command: " + line);
        }
        // Nothing here resets the flag, so once a script has quit, every later command also prints
        // quit.
        if (Application.quitCalled)
        {
            output.WriteLine("quit");
        }
    }

    void RunFrames(int frames, IEnumerable<string> held)
    {
        Dictionary<string, float> axes = new Dictionary<string, float>();
        foreach (string axis in held.Where(w => w.Contains('=')))
        {
            string[] parts = axis.Split('=');
            // A word with '=' is an axis: "MouseX=0.5" sets "Mouse X" to 0.5. The value is parsed
            // in the invariant culture, so it needs a dot, and a non-number throws.
            axes[parts[0].Replace("Mouse", "Mouse ")] = float.Parse(parts[1], CultureInfo.InvariantCulture);
        }
        // The same keys stay held for every frame of this command. Input.Roll copies the held set
        // at the end of each frame, so after "3 Space" GetKeyDown sees Space only in the first of
        // the three frames.
        Input.SetHeld(held.Where(w => !w.Contains('=')), axes);
        for (int i = 0; i < frames && !Application.quitCalled; i++)
        {
            Engine.Frame();
        }
        output.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + " time " + Time.time.ToString("F2", CultureInfo.InvariantCulture)
            + " timeScale " + Time.timeScale + " cursor " + Cursor.lockState + " visible " + Cursor.visible);
    }

    // "send OBJECT METHOD [INT]": the object's name may hold spaces.
    void Send(List<string> words)
    {
        object value = null;
        // A trailing integer becomes the message's argument: "send Main Camera Foo 3" sends Foo
        // with 3 to "Main Camera". Without one, SendMessage gets null.
        if (int.TryParse(words[words.Count - 1], out int number))
        {
            value = number;
            words.RemoveAt(words.Count - 1);
        }
        string method = words[words.Count - 1];
        string name = string.Join(" ", words.Take(words.Count - 1));
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            output.WriteLine("no active object named " + name);
            return;
        }
        target.SendMessage(method, value);
    }

    void Show(string name)
    {
        // Unlike Send, this searches every scene object, inactive ones included; on duplicate
        // names the first in Engine.Objects wins.
        GameObject shown = Engine.Objects.FirstOrDefault(o => o.name == name);
        if (shown == null)
        {
            output.WriteLine("no object named " + name);
            return;
        }
        output.WriteLine(name + " active " + shown.activeSelf + " position " + shown.transform.position + " rotation " + shown.transform.eulerAngles
            + " layer " + shown.layer + " tag " + shown.tag + " parent " + (shown.transform.parent == null ? "none" : shown.transform.parent.gameObject.name));
        foreach (Component component in shown.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            List<string> values = new List<string>();
            Type type = component.GetType();
            // Lists public fields and unindexed properties, except those declared on Object or
            // Component themselves.
            foreach (MemberInfo member in type.GetFields().Cast<MemberInfo>().Concat(type.GetProperties().Where(p => p.GetIndexParameters().Length == 0)))
            {
                if (member.DeclaringType != typeof(UnityEngine.Object) && member.DeclaringType != typeof(Component))
                {
                    object value = member is FieldInfo field ? field.GetValue(component) : ((PropertyInfo)member).GetValue(component);
                    // A destroyed engine object tests false, so it prints as null.
                    value = value is UnityEngine.Object gone && !gone ? null : value;
                    // Floats print with at most two decimals: 0.456 gives 0.46, and 6 gives 6.
                    values.Add(member.Name + "=" + (value is float f ? f.ToString("0.##", CultureInfo.InvariantCulture) : value ?? "null"));
                }
            }
            output.WriteLine("  " + type.Name + ": " + string.Join(" ", values));
        }
    }
}
