using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Turns typed commands into the input and UI events Unity and NGUI would deliver. Every
    /// command but wait, axis, tilt, show and quit runs one frame after its event.
    /// </summary>
    public class Commands
    {
        /// <summary>Runs one command line; false once the session should end.</summary>
        public bool Execute(string line)
        {
            string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return true;
            string arg = words.Length > 1 ? words[1] : null;
            // A path may hold spaces: it runs to the end of the line, or up to send's method.
            string path = words.Length < 2 ? null : string.Join(" ", words, 1, words.Length - (words[0] == "send" ? 2 : 1));
            float number;
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    if (!Number(arg, out number)) break;
                    Engine.Run(number);
                    Console.WriteLine("> waited " + arg + " s");
                    return true;
                case "click":
                case "press":
                case "release":
                case "send":
                    GameObject target = string.IsNullOrEmpty(path) ? null : Engine.Find(path);
                    if (target == null)
                    {
                        Console.WriteLine("> no active object " + path);
                        return true;
                    }
                    if (words[0] == "click")
                    {
                        if (Disabled(target))
                        {
                            Console.WriteLine("> " + path + " is disabled");
                            return true;
                        }
                        target.SendMessage("OnClick");
                    }
                    else if (words[0] == "send")
                    {
                        target.SendMessage(words[words.Length - 1]);
                    }
                    else
                    {
                        bool down = words[0] == "press";
                        UnityEngine.Input.SetMouseButton(0, down);
                        target.SendMessage("OnPress", down);
                    }
                    Engine.Frame();
                    return true;
                case "key":
                    KeyCode key;
                    if (arg == null || !Enum.TryParse(arg, true, out key)) break;
                    UnityEngine.Input.SetKeyDown(key);
                    Engine.Frame();
                    return true;
                case "axis":
                    if (words.Length < 3 || !Number(words[2], out number)) break;
                    UnityEngine.Input.SetAxis(arg, number);
                    Console.WriteLine("> axis " + arg + " = " + words[2]);
                    return true;
                case "tilt":
                    if (!Number(arg, out number)) break;
                    UnityEngine.Input.SetAcceleration(new Vector3(number, 0f, 0f));
                    Console.WriteLine("> tilt " + arg);
                    return true;
                case "show":
                    Show();
                    return true;
            }
            Console.WriteLine("> unknown command: " + line.Trim());
            return true;
        }

        static bool Number(string text, out float value)
        {
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>NGUI takes no click on a disabled button.</summary>
        static bool Disabled(GameObject go)
        {
            UIButton button = go.GetComponent<UIButton>();
            UIImageButton image = go.GetComponent<UIImageButton>();
            return (button != null && !button.isEnabled) || (image != null && !image.isEnabled);
        }

        public static string PathOf(Transform t)
        {
            return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        }

        static void Show()
        {
            GameObject[] active = Engine.Objects.Where(go => go.activeInHierarchy).ToArray();
            Console.WriteLine("> level " + Application.loadedLevel);
            Console.WriteLine("> screens: " + string.Join(", ", active.Where(go => go.name.EndsWith("Screen")).Select(go => go.name)));
            foreach (GameObject go in active)
            {
                UILabel label = go.GetComponent<UILabel>();
                if (label != null && label.enabled) Console.WriteLine("> " + PathOf(go.transform) + ": " + label.text.Replace("\n", " | "));
            }
            if (Truck.instance != null)
            {
                float speed = Mathf.Abs(Truck.instance.GetComponent<Drivetrain>().velo) * 3.6f;
                Console.WriteLine("> truck: position " + Truck.instance.transform.position + ", speed " + speed.ToString("F0", CultureInfo.InvariantCulture) + " km/h, hit points " + Truck.instance.HitPoints.ToString("F0", CultureInfo.InvariantCulture));
            }
        }
    }
}
