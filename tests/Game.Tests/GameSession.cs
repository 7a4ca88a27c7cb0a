// Drives the game through the player in-process, on a fresh data folder, as a person would: click, type, wait.
using System;
using System.IO;
using System.Linq;
using Player;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public sealed class GameSession : IDisposable
    {
        public readonly string DataPath;
        readonly string lang;
        readonly bool ownsFolder;
        public UnityPlayer Player { get; private set; }

        public GameSession(string lang = "en_US.UTF-8", string dataPath = null)
        {
            ownsFolder = dataPath == null;
            DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataPath);
            this.lang = lang;
            Start();
        }

        /// <summary>Starts the game (again) on the same data folder and waits for the title screen.</summary>
        public void Start()
        {
            Player = new UnityPlayer(DataPath, lang, seed: 7);
            Run("wait 2.5");
        }

        public string Run(string command) => Player.Run(command);

        public string Show() => Run("show");
        public string Click(string path) => Run("click " + path);
        public string Type(string path, string text) => Run("type " + path + " " + text);
        public string Wait(float seconds) => Run("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));

        /// <summary>The text the screen shows at the object whose path ends with the given one, or null.</summary>
        public string Text(string path)
        {
            var line = Show().Split('\n').FirstOrDefault(l => l.Contains("/" + path + ": ") || l.StartsWith(path + ": "));
            return line?.Substring(line.IndexOf(": ", StringComparison.Ordinal) + 2).TrimEnd('\r');
        }

        public bool Shows(string path) => Show().Split('\n').Any(l => l.Contains("/" + path + " [") || l.Contains("/" + path + ":") || l.StartsWith(path));

        /// <summary>The title's Start, then a new company from the create dialog.</summary>
        public void NewCompany(string company = "Acme", string player = "Bob")
        {
            Click("btnStart");
            Click("btnMale");
            Type("InputComName", company);
            Type("InputName", player);
            Click("btnConfirm");
            Wait(0.5f);
        }

        public void Dispose()
        {
            if (ownsFolder) try { Directory.Delete(DataPath, true); } catch (IOException) { }
        }
    }
}
