/*
 * Parses one console line per Execute call into a verb, an object path and trailing arguments,
 * then replays it as the message or input value a running scene would receive. The only state kept
 * across calls is the set of held object paths, which alone decides whether mouse button 0 reads
 * as down. Show and Look print read-only snapshots of the active objects, and PathOf builds the
 * slash-separated paths that both print and that serve as keys in the held set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Turns typed commands into the input and UI events Unity and NGUI would deliver. Every
    /// command but wait, axis, tilt, show, look and quit runs one frame after its event.
    /// </summary>
    public class Commands
    {
        /// <summary>The paths of the objects pressed and not yet released.</summary>
        readonly HashSet<string> _held = new HashSet<string>();

        /// <summary>Runs one command line; false once the session should end.</summary>
        public bool Execute(string line)
        {
            // A null separator array splits on any whitespace, and RemoveEmptyEntries drops the
            // empty pieces between runs of it, so "click   A" gives two words.
            string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # are skipped, but they still return true so the
            // session goes on.
            if (words.Length == 0 || words[0].StartsWith("#")) return true;
            string arg = words.Length > 1 ? words[1] : null;
            // A path may hold spaces: it runs to the end of the line, or up to send's method or slide's value.
            int last = words[0] == "send" || words[0] == "slide" ? 2 : 1;
            // Example: "send UI Root/Start StartGame" has four words and last is 2, so the path
            // joins words 1 and 2 into "UI Root/Start". With just "send X", the length 2 is not
            // above 2, so the path stays null.
            string path = words.Length <= last ? null : string.Join(" ", words, 1, words.Length - last);
            float number;
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    // A failed parse breaks out of the switch and falls through to the
                    // unknown-command message, as do the malformed arguments of slide, key, axis
                    // and tilt below.
                    if (!Number(arg, out number)) break;
                    Engine.Run(number);
                    Console.WriteLine("> waited " + arg + " s");
                    return true;
                case "click":
                case "press":
                case "release":
                case "send":
                case "slide":
                    // An empty or unresolved path is reported, the line still counts as handled,
                    // and no frame is run.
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
                        // The last word is the method name, so send needs at least one path word
                        // before it.
                        target.SendMessage(words[words.Length - 1]);
                    }
                    else if (words[0] == "slide")
                    {
                        UISlider slider = target.GetComponent<UISlider>();
                        if (slider == null || !Number(words[words.Length - 1], out number)) break;
                        // Values outside 0..1 are clamped, so 1.5 sets 1 and -2 sets 0.
                        slider.value = Mathf.Clamp01(number);
                    }
                    else
                    {
                        bool down = words[0] == "press";
                        // The key is the found object's own path, not the typed text, so any text
                        // that finds the same object shares one entry.
                        string held = PathOf(target.transform);
                        if (down) _held.Add(held);
                        else _held.Remove(held);
                        // Button 0 stays down while any pressed object lacks its release. A second
                        // press of the same object adds nothing, so one release clears it, and
                        // releasing an object never pressed leaves the set unchanged.
                        UnityEngine.Input.SetMouseButton(0, _held.Count > 0);
                        target.SendMessage("OnPress", down);
                    }
                    Engine.Frame();
                    return true;
                case "key":
                    KeyCode key;
                    // Key names match KeyCode members ignoring case, so "space" and "Space" both
                    // work; Enum.TryParse also accepts a numeric string.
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
                    // Only the x component of acceleration carries the value; y and z are set to
                    // zero.
                    UnityEngine.Input.SetAcceleration(new Vector3(number, 0f, 0f));
                    Console.WriteLine("> tilt " + arg);
                    return true;
                case "show":
                    Show();
                    return true;
                case "look":
                    Look();
                    return true;
            }
            Console.WriteLine("> unknown command: " + line.Trim());
            return true;
        }

        static bool Number(string text, out float value)
        {
            // The invariant culture makes "0.5" parse the same under any locale, and a null text
            // makes TryParse return false, which covers a missing argument.
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>NGUI takes no click on a disabled button.</summary>
        static bool Disabled(GameObject go)
        {
            UIButton button = go.GetComponent<UIButton>();
            UIImageButton image = go.GetComponent<UIImageButton>();
            // Either kind of button, when present and not enabled, blocks the click. An object
            // with neither component is never treated as disabled.
            return (button != null && !button.isEnabled) || (image != null && !image.isEnabled);
        }

        public static string PathOf(Transform t)
        {
            // Recurses up to the root: Start under BriefingScreen under UI Root gives "UI
            // Root/BriefingScreen/Start".
            return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        }

        static void Show()
        {
            GameObject[] active = Engine.Objects.Where(go => go.activeInHierarchy).ToArray();
            Console.WriteLine("> level " + Application.loadedLevel);
            // Screens are picked by the name suffix "Screen" alone, among active objects only.
            Console.WriteLine("> screens: " + string.Join(", ", active.Where(go => go.name.EndsWith("Screen")).Select(go => go.name)));
            foreach (GameObject go in active)
            {
                UILabel label = go.GetComponent<UILabel>();
                // Newlines become " | " so each label prints on one output line.
                if (label != null && label.enabled) Console.WriteLine("> " + PathOf(go.transform) + ": " + label.text.Replace("\n", " | "));
                UIProgressBar bar = go.GetComponent<UIProgressBar>();
                if (bar != null) Console.WriteLine("> " + PathOf(go.transform) + ": value " + bar.value.ToString("F2", CultureInfo.InvariantCulture));
            }
            if (AudioListener.pause) Console.WriteLine("> audio: paused");
            if (Truck.instance != null)
            {
                // Abs makes reversing read as a positive speed, and the 3.6 factor converts metres
                // per second into the printed km/h, so 10 gives 36.
                float speed = Mathf.Abs(Truck.instance.GetComponent<Drivetrain>().velo) * 3.6f;
                Console.WriteLine("> truck: position " + Truck.instance.transform.position + ", speed " + speed.ToString("F0", CultureInfo.InvariantCulture) + " km/h, hit points " + Truck.instance.HitPoints.ToString("F0", CultureInfo.InvariantCulture));
            }
        }

        /// <summary>What a camera, a renderer, a particle system or a playing sound puts in the world, and what a UIAnchor or UIGrid places.</summary>
        static void Look()
        {
            foreach (GameObject go in Engine.Objects.Where(go => go.activeInHierarchy))
            {
                AudioSource audio = go.GetComponent<AudioSource>();
                bool playing = audio != null && audio.isPlaying;
                // An object is skipped unless it plays a sound, has a camera, renderer, particle
                // system or UIAnchor, or is a direct child of a UIGrid.
                if (!playing && go.GetComponent<Camera>() == null && go.GetComponent<Renderer>() == null && go.GetComponent<ParticleSystem>() == null
                    && go.GetComponent<UIAnchor>() == null && (go.transform.parent == null || go.transform.parent.GetComponent<UIGrid>() == null)) continue;
                // Heading is the rounded yaw. The % 360 maps 359.6, which rounds to 360, onto 0.
                Console.WriteLine("> " + PathOf(go.transform) + ": position " + go.transform.position + ", heading " + Mathf.RoundToInt(go.transform.rotation.eulerAngles.y) % 360
                    + (playing ? ", playing " + audio.clip.name : ""));
            }
        }
    }
}
