// Stand-in for the Unity player: it loads the first scene, runs the frames, takes the touch screen's input as
// typed commands (show, click, type, wait, quit) and prints what the screen shows. Nothing is drawn.
// A touch picks one of several same-named buttons by place; here "click PATH N" picks the Nth in screen order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public sealed class UnityPlayer
    {
        readonly StringWriter output = new StringWriter();
        readonly Builder builder;

        /// <summary>Starts the game on the given data folder (null: the environment's) and language (null: LANG's).</summary>
        public UnityPlayer(string dataPath = null, string lang = null, int? seed = null)
        {
            if (dataPath != null) Environment.SetEnvironmentVariable(Application.DataPathVariable, dataPath);
            if (lang != null) Environment.SetEnvironmentVariable("LANG", lang);
            UnityEngine.Random.generator = seed.HasValue ? new System.Random(seed.Value) : new System.Random();
            Runtime.Reset();
            Runtime.Log = output;
            builder = new Builder(new SceneTable());
            Runtime.SceneLoader = builder.BuildScene;
            Runtime.pendingScene = SceneTable.FirstScene;
            Frames(2);
        }

        public bool Quit { get; private set; }

        /// <summary>Runs one command and returns what it printed, the game's own log lines included.</summary>
        public string Run(string line)
        {
            line = line.Trim();
            var space = line.IndexOf(' ');
            var verb = space < 0 ? line : line.Substring(0, space);
            var rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            switch (verb)
            {
                case "":
                    break;
                case "show":
                    Show();
                    break;
                case "click":
                    var last = rest.LastIndexOf(' ');
                    if (last > 0 && int.TryParse(rest.Substring(last + 1), out var nth)) Click(rest.Substring(0, last), nth);
                    else Click(rest);
                    Frames(1);
                    break;
                case "type":
                    var split = rest.IndexOf(' ');
                    Type(split < 0 ? rest : rest.Substring(0, split), split < 0 ? string.Empty : rest.Substring(split + 1));
                    Frames(1);
                    break;
                case "wait":
                    if (float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var seconds))
                        Frames(Math.Max(1, (int)Math.Round(seconds / Runtime.DeltaTime)));
                    else output.WriteLine("wait takes a number of seconds");
                    break;
                case "quit":
                    Quit = true;
                    break;
                default:
                    output.WriteLine("unknown command '" + verb + "': show, click PATH, type PATH TEXT, wait SECONDS, quit");
                    break;
            }
            var text = output.ToString();
            output.GetStringBuilder().Clear();
            return text;
        }

        void Frames(int count)
        {
            for (int i = 0; i < count; i++) Runtime.Frame();
        }

        static string PathOf(GameObject go)
        {
            var names = new List<string>();
            for (var t = go.transform; t != null; t = t.parent) names.Add(t.gameObject.name);
            names.Reverse();
            return string.Join("/", names);
        }

        static IEnumerable<GameObject> ActiveObjects()
        {
            var result = new List<GameObject>();
            void Walk(GameObject go)
            {
                if (!go.activeSelf || !go) return;
                result.Add(go);
                foreach (var child in go.transform.children) Walk(child.gameObject);
            }
            foreach (var root in Runtime.Roots.ToList()) Walk(root);
            return result;
        }

        static readonly Regex RichText = new Regex("</?(color|b|i|size|quad)[^>]*>");

        static string Visible(string text) => RichText.Replace(text, string.Empty).Replace("\n", "\\n");

        void Show()
        {
            foreach (var go in ActiveObjects())
            {
                var button = go.GetComponent<Button>();
                var input = go.GetComponent<InputField>();
                var text = go.GetComponent<Text>();
                if (button != null)
                    output.WriteLine(PathOf(go) + (button.interactable ? " [button]" : " [button, disabled]"));
                if (input != null)
                    output.WriteLine(PathOf(go) + " [input]: " + Visible(input.text));
                if (text != null && text.text.Length > 0)
                    output.WriteLine(PathOf(go) + ": " + Visible(text.text));
            }
        }

        List<T> Matching<T>(string path) where T : Component
        {
            return ActiveObjects().Select(go => go.GetComponent<T>()).Where(c => c != null)
                .Where(c => { var p = PathOf(c.gameObject); return p == path || p.EndsWith("/" + path); }).ToList();
        }

        T Single<T>(string path, string what, int nth = 0) where T : Component
        {
            var found = Matching<T>(path);
            if (nth > 0) return nth <= found.Count ? found[nth - 1] : null;
            if (found.Count == 1) return found[0];
            if (found.Count == 0) output.WriteLine("no active " + what + " ends with '" + path + "'");
            else output.WriteLine("several " + what + "s end with '" + path + "': " + string.Join(", ", found.Select(c => PathOf(c.gameObject))) + " (add a number N to pick the Nth)");
            return null;
        }

        void Click(string path, int nth = 0)
        {
            var button = Single<Button>(path, "button", nth);
            if (button == null) { if (nth > 0) output.WriteLine("no button " + nth + " ends with '" + path + "'"); return; }
            if (!button.interactable)
            {
                output.WriteLine(PathOf(button.gameObject) + " is disabled: nothing happens");
                return;
            }
            try
            {
                button.onClick.Invoke();
            }
            catch (Exception e)
            {
                Runtime.PrintException(e);
            }
        }

        void Type(string path, string text)
        {
            var input = Single<InputField>(path, "input field");
            if (input != null) input.text = text;
        }
    }
}
