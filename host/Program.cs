// The start: loads a scene (splash by default) and reads the player's input as typed commands,
// one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

// The builders must be in Engine.scenes before Load, which only prints an error for an unknown
// name; a first argument such as level3 starts there instead of splash.
Scenes.Register();
Engine.Load(args.Length > 0 ? args[0] : "splash");
string line;
while (!Engine.QuitCalled && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        Host.Command(words);
    }
    catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
    {
        // Only input errors are caught: a missing word indexes past the array, a bad number fails
        // to parse, a bad key name or unknown command, object or method gives ArgumentException;
        // the message is printed and reading goes on.
        Console.WriteLine("? " + e.Message);
    }
}

public static class Host
{
    public static void Command(string[] words)
    {
        switch (words.Length > 0 ? words[0] : "")
        {
            case "":
                break;
            case "wait":
                // wait S runs round(S / 0.02) frames: wait 1 is 50 frames, wait 0.005 rounds to
                // none; the invariant culture makes the dot the decimal mark.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "click":
                Click(Find(words[1]), words[2], words.Length > 3 ? words[3] : null);
                break;
            case "key":
                // key gives the game one frame with the key both down and held; hold keeps it held
                // through later waits until release.
                Engine.Press(Enum.Parse<KeyCode>(words[1]));
                break;
            case "hold":
                Engine.Hold(Enum.Parse<KeyCode>(words[1]));
                break;
            case "release":
                Engine.Release(Enum.Parse<KeyCode>(words[1]));
                break;
            case "touch":
                Engine.Touch(Find(words[1]), Find(words[2]));
                break;
            case "leave":
                Engine.Leave(Find(words[1]), Find(words[2]));
                break;
            case "show":
                Console.Write(Engine.Show());
                break;
            default:
                throw new ArgumentException("commands: wait S, click OBJECT METHOD [ARG], key|hold|release KEY, touch|leave A B, show");
        }
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    // A UI button: calls the public METHOD on each of the object's behaviours that has it.
    public static void Click(GameObject target, string method, string argument = null)
    {
        bool found = false;
        foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
        {
            // With no argument a parameterless METHOD is sought, with one a METHOD(int); a
            // METHOD(string) is the fallback either way. For example, click worlds avanzar calls
            // movimientomenu.avanzar() in the menu scene.
            MethodInfo info = behaviour.GetType().GetMethod(method, argument == null ? Type.EmptyTypes : new[] { typeof(int) })
                ?? behaviour.GetType().GetMethod(method, new[] { typeof(string) });
            if (info == null)
            {
                continue;
            }
            found = true;
            ParameterInfo[] parameters = info.GetParameters();
            try
            {
                // ChangeType turns the text into the parameter's type, so 3 becomes the int 3; a
                // parameterless method gets no arguments.
                info.Invoke(behaviour, parameters.Length == 0 ? null
                    : new[] { Convert.ChangeType(argument, parameters[0].ParameterType, CultureInfo.InvariantCulture) });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
        if (!found)
        {
            // Thrown only after every behaviour was tried and none had the method.
            throw new ArgumentException(target.name + " has no method " + method);
        }
    }
}
