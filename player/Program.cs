// The start: builds the scene and runs one frame per line of standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using TMPro;
using UnityEngine;

namespace PlayerHost
{
    public static class Program
    {
        /// <summary>
        /// Last text recorded for each screen text component, so ScreenTexts can print only what
        /// changed; Start clears it so a rebuilt scene begins with a fresh record.
        /// </summary>
        static readonly Dictionary<TextMeshProUGUI, string> shownTexts = new Dictionary<TextMeshProUGUI, string>();

        public static void Main(string[] args)
        {
            // --static-cams is the only start option read; any other argument is ignored.
            Start(args.Contains("--static-cams"));
            string line;
            // Reading stops at end of input or as soon as Run reports that the game has quit.
            while ((line = Console.ReadLine()) != null)
            {
                // Trimming first means leading spaces never turn the verb into an empty string; a
                // blank line becomes "" and Run skips it without a frame.
                if (!Run(line.Trim())) break;
            }
        }

        /// <summary>Builds the scene, with MODULE_GAME.staticCamsOn set by the start option
        /// --static-cams; its screen texts as they are now are not printed.</summary>
        public static void Start(bool staticCams = false)
        {
            // Set before the scene is built, because Build copies it into
            // MODULE_GAME.staticCamsOn.
            RoomScene.StaticCams = staticCams;
            // The Unity project holds the folder of saved rooms, which the game lists before any save.
            Directory.CreateDirectory(Path.Combine(Application.dataPath, "escapeRooms"));
            RoomScene.Start();
            // Clearing and then recording every text with printing off sets the baseline, so the
            // first frame prints only texts that change after the build.
            shownTexts.Clear();
            ScreenTexts(false);
        }

        /// <summary>Runs one input line; false once the game has quit.</summary>
        public static bool Run(string line)
        {
            // The verb is everything before the first space; for "press a b" it is "press".
            string verb = line.Split(' ')[0];
            // rest keeps everything after the one space that follows the verb, unsplit, so type
            // and button can carry spaces: "type hello world" gives "hello world".
            string rest = line.Length > verb.Length ? line.Substring(verb.Length + 1) : "";
            // Empty entries are dropped, so "mouse 10  20" still yields exactly two arguments.
            string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Every input verb advances one frame; only wait changes the count.
            int frames = 1;
            switch (verb)
            {
                // A comment line needs "#" alone or followed by a space, since "#note" becomes the
                // verb "#note" and reaches default; comments and blank lines run no frame.
                case "": case "#": return true;
                // show only inspects and prints, without advancing a frame.
                case "show": Console.WriteLine(Show(rest)); return true;
                // Key names are parsed case-insensitively, so "space" and "Space" both give
                // KeyCode.Space; press sends all listed keys in one call.
                case "press": Engine.Press(args.Select(Key).ToArray()); break;
                case "hold": Engine.Hold(Key(rest)); break;
                case "release": Engine.Release(Key(rest)); break;
                case "type": Engine.Type(rest); break;
                // Both coordinates use the invariant culture, so "0.5" means one half whatever the
                // system locale.
                case "mouse": Engine.MoveMouse(float.Parse(args[0], CultureInfo.InvariantCulture), float.Parse(args[1], CultureInfo.InvariantCulture)); break;
                // With no argument Button gives 0; "click 1" passes 1.
                case "click": Engine.Click(Button(args)); break;
                case "drag": Engine.Drag(Button(args)); break;
                case "drop": Engine.Drop(Button(args)); break;
                case "button": Engine.ClickButton(rest); break;
                // ui and field split on "|" so object names and values may contain spaces.
                case "ui": UiEvent(rest.Split('|')); break;
                case "field": Field(rest.Split('|')); break;
                // wait N runs N frames with no new input; "wait 0" runs none and prints nothing.
                case "wait": frames = int.Parse(rest); break;
                // An unknown verb is echoed and the run goes on without a frame.
                default: Console.WriteLine("unknown line: " + line); return true;
            }
            for (int i = 0; i < frames; i++)
            {
                // Scene loads and quality level are sampled before each frame, so a change during
                // that frame is printed once, right after it.
                int loads = Engine.SceneLoads;
                int quality = QualitySettings.GetQualityLevel();
                Engine.Frame();
                if (Engine.SceneLoads != loads) Console.WriteLine("Scene " + Engine.SceneName);
                if (QualitySettings.GetQualityLevel() != quality) Console.WriteLine("Quality " + QualitySettings.names[QualitySettings.GetQualityLevel()]);
                ScreenTexts(true);
                // Checked after every frame, so during "wait 100" the loop stops at the frame that
                // asked to quit and the remaining frames never run.
                if (Engine.QuitRequested)
                {
                    Console.WriteLine("Quit.");
                    return false;
                }
            }
            return true;
        }

        static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

        static int Button(string[] args) { return args.Length > 0 ? int.Parse(args[0]) : 0; }

        /// <summary>
        /// Several objects can share a name (the scene has two called "crate"); an active one is
        /// preferred, otherwise the first match, and null when none has the name.
        /// </summary>
        static GameObject Named(string name)
        {
            var all = Engine.AllObjects().Where(g => g.name == name).ToList();
            return all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
        }

        // ui NAME|COMPONENT.METHOD[|ARG]
        static void UiEvent(string[] parts)
        {
            // The component is looked up by its type name and the method by name through
            // reflection; a missing object, component or method all end in the same message.
            GameObject target = Named(parts[0]);
            string[] call = parts[1].Split('.');
            Component component = target?.GetComponent(call[0]);
            MethodInfo method = component?.GetType().GetMethod(call[1]);
            if (method == null)
            {
                Console.WriteLine("no such UI event: " + string.Join("|", parts));
                return;
            }
            // A third part is passed as the method's single string argument, otherwise no
            // arguments; an exception thrown inside the method arrives wrapped and its inner
            // exception goes to Engine.Report so the run continues.
            try { method.Invoke(component, parts.Length > 2 ? new object[] { parts[2] } : null); }
            catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
        }

        // field NAME|VALUE
        static void Field(string[] parts)
        {
            GameObject target = Named(parts[0]);
            // An input field takes the text as given; a dropdown takes an option index, so "field
            // SIM_UI_OBJECT_TAG_FIELD|1" selects "ROOM_PUZZLES".
            if (target?.GetComponent<TMP_InputField>() is TMP_InputField input) input.text = parts[1];
            else if (target?.GetComponent<TMP_Dropdown>() is TMP_Dropdown dropdown) dropdown.value = int.Parse(parts[1]);
            else Console.WriteLine("no such field: " + parts[0]);
        }

        // Prints every screen text whose text changed since the last look.
        static void ScreenTexts(bool print)
        {
            foreach (TextMeshProUGUI text in Engine.AllObjects().SelectMany(g => g.GetComponents<TextMeshProUGUI>()))
            {
                // Unchanged texts are skipped; before stays null for a component seen for the
                // first time.
                if (shownTexts.TryGetValue(text, out string before) && before == text.text) continue;
                // A newly seen empty text is not printed, but an existing text cleared to "" is;
                // line breaks are escaped so "A\nB" prints as one output line.
                if (print && (before != null || text.text != "")) Console.WriteLine("[" + text.name + "] " + text.text.Replace("\n", "\\n"));
                // Recorded even when printing is off, which is how Start builds its baseline.
                shownTexts[text] = text.text;
            }
        }

        /// <summary>The object named so, as the show line prints it.</summary>
        public static string Show(string name)
        {
            GameObject g = Named(name);
            if (g == null) return name + " not found";
            Transform t = g.transform;
            string screen = "none";
            Camera camera = Camera.main;
            if (camera != null)
            {
                Vector3 p = camera.WorldToScreenPoint(t.position);
                // z is the depth in front of the camera; a point behind it keeps screen=none, and
                // one in front is rounded to whole pixels, e.g. (512.6, 300.2) prints (513, 300).
                if (p.z > 0) screen = "(" + (int)Math.Round(p.x) + ", " + (int)Math.Round(p.y) + ")";
            }
            var lines = new List<string>
            {
                g.name + " active=" + g.activeInHierarchy + " tag=" + g.tag + " layer=" + g.layer + " pos=" + t.position + " rot=" + t.eulerAngles
                + " scale=" + t.localScale + " parent=" + (t.parent != null ? t.parent.name : "none") + " screen=" + screen
            };
            // Transform is left out because the header line already prints its position, rotation,
            // scale and parent.
            foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
            {
                lines.Add("  " + c.GetType().Name + string.Concat(Members(c).Select(m => " " + m)));
            }
            return string.Join("\n", lines);
        }

        /// <summary>
        /// Yields public instance fields and readable properties without index parameters; members
        /// declared on Component or UnityEngine.Object themselves, and a renderer's material
        /// property, are skipped.
        /// </summary>
        static IEnumerable<string> Members(Component c)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
            foreach (MemberInfo m in c.GetType().GetMembers(flags))
            {
                if (m.DeclaringType == typeof(Component) || m.DeclaringType == typeof(UnityEngine.Object) || (m.Name == "material" && c is Renderer)) continue;
                object value;
                if (m is FieldInfo f) value = f.GetValue(c);
                else if (m is PropertyInfo p && p.CanRead && p.GetIndexParameters().Length == 0) value = p.GetValue(c);
                else continue;
                // Members whose type Simple does not handle come back null and are left out of the
                // line.
                string text = Simple(value, m is FieldInfo fi ? fi.FieldType : ((PropertyInfo)m).PropertyType);
                if (text != null) yield return m.Name + "=" + text;
            }
        }

        static string Simple(object value, Type type)
        {
            // A null string prints as "null" so it is told apart from an empty one.
            if (type == typeof(string)) return (string)value == null ? "null" : (string)value;
            // The invariant culture keeps decimals with a dot, e.g. a motorSpeed of 0.05 prints as
            // 0.05.
            if (type.IsPrimitive || type.IsEnum) return Convert.ToString(value, CultureInfo.InvariantCulture);
            if (value is Vector3 || value is Quaternion || value is Color || value is Color32) return value.ToString();
            if (typeof(Material).IsAssignableFrom(type))
                return value is Material m && m ? m.name + " " + m.color + (m.mainTexture ? " texture=" + m.mainTexture.width + "x" + m.mainTexture.height : "") : "null";
            if (typeof(PhysicMaterial).IsAssignableFrom(type)) return value is PhysicMaterial p && p ? p.name : "null";
            return null;
        }
    }
}
