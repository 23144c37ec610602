using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using SeltaVel.Core;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Text;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Examples.IntegrationTests;
using SeltaVel.Ui.Examples.Log;
using SeltaVel.Ui.Examples.LogFileEmailing;
using SeltaVel.Ui.Special.Darkening;
using SeltaVel.Ui.Special.PopUps;
using SeltaVel.Ui.Tips;
using SeltaVel.Profiling;
using Ui.Consoles.Examples;
using UnityEngine;

namespace UiPlayer
{
    /// <summary>
    /// Plays the host and a caller: adds the game's start component to a GameObject as a scene would, opens the screen
    /// named on the command line, then reads input lines and runs a frame after each (see README.md).
    /// </summary>
    public static class Program
    {
        /// <summary>What the console screen edits: the caller's own settings.</summary>
        public class Settings
        {
            public float Volume = 0.5f;
            public bool Subtitles;
        }

        public static readonly Settings Subject = new Settings();

        /// <summary>Each screen the example opens, by name: (data file, activation) → opened.</summary>
        public static readonly Dictionary<string, Func<string, GuiActivateType, bool>> Screens = new Dictionary<string, Func<string, GuiActivateType, bool>>
        {
            ["console"] = (data, type) => ConsoleScreen().ActivateGui(Subject, type),
            ["makeshift"] = (data, type) => new MakeshiftThrowAwayGui(() => GUILayout.Label("A makeshift GUI")).ActivateGui(type),
            ["confirm"] = (data, type) => Popup(new PopupConfirmation("Confirm", "Delete the save?", b => Say("confirmed " + b))),
            ["info"] = (data, type) => Popup(new PopupInfo("Info", "The game has been saved", () => Say("continued"))),
            ["error"] = (data, type) => Popup(new PopupError("Error", "Could not load the map", Environment.StackTrace, new InvalidOperationException("map file missing"))),
            ["event"] = (data, type) => Popup(new PopupEvent(new EventText { Title = "Storm", Message = "A storm is coming", Paragraphs = { new HeaderAndParagraph { Header = "Wind", Paragraph = "Gusts of 40 knots" } } })),
            ["text"] = (data, type) => Popup(new PopupTextInput("Name", "Name the vehicle", "Boat", "Name:", (s, b) => Say("text '" + s + "' " + b)) { CharacterCount = 8 }),
            ["colour"] = (data, type) => Popup(new PopupColor("Colour", new Color(0.2f, 0.4f, 0.6f, 1f), c => Say("colour " + c), c => Say("live " + c))),
            ["keybinder"] = (data, type) => Popup(new PopupKeyBinder("Bind", "Press the key for Fire", 5f, (k, m) => Say("key " + k + " " + m), () => Say("cancelled"))),
            ["log"] = (data, type) => new LogUi(LogFinder(data ?? Path.Combine(AppContext.BaseDirectory, "data", "logs"))).ActivateGui(type),
            ["emaillog"] = (data, type) => new EmailLogUi(new EmailLog()).ActivateGui(type),
            ["integrationtests"] = (data, type) => new IntegrationTestRunnerUi(new Runner(TesterId, ProfileManager.Instance.GetProfileName())).ActivateGui(type),
            ["profiler"] = (data, type) => new ProfilingUi(Entry.CurrentProfile).ActivateGui(type),
        };

        /// <summary>The tester the example's integration-test results are kept for.</summary>
        public static readonly Guid TesterId = new Guid("6f1c2a40-0000-4000-8000-0000000000aa");

        /// <summary>A folder's logs, with this session's log as the current one, or a single log file.</summary>
        private static ILogFinder LogFinder(string path) => Directory.Exists(path) ? new LogFinderDirectory(new DirectoryInfo(path), AdvLogger.CurrentLogFile) : new LogFinderList(new[] { new FileInfo(path) });

        public static int Main(string[] args)
        {
            if (args.Length == 0 || !Screens.ContainsKey(args[0]))
            {
                Console.WriteLine("Screens: " + string.Join(", ", Screens.Keys));
                return args.Length == 0 ? 0 : 1;
            }

            Start();
            Screens[args[0]](args.Length > 1 ? args[1] : null, GuiActivateType.Standard);
            StandIn.Frame();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Run(line);
            }

            return 0;
        }

        /// <summary>The host's part: the scene's GameObject with the game's start component, and frames in real time until the scene has faded in.</summary>
        public static void Start()
        {
            new GameObject("Game").AddComponent<UnityCallbacks>();
            for (var i = 0; i < 2 || PauseDarkeningGui.Instance.GetSceneLoadAlpha() > 0.05f; i++)
            {
                StandIn.Frame();
                Thread.Sleep(15);
            }
        }

        /// <summary>Runs one input line (see README.md), then a frame.</summary>
        public static void Run(string line)
        {
            var words = line.Trim().Split(' ');
            var rest = line.Trim().Length > words[0].Length ? line.Trim().Substring(words[0].Length + 1) : "";
            var found = true;
            switch (words[0])
            {
                case "click": found = StandIn.Click(rest); break;
                case "rclick": found = StandIn.Click(rest, 1); break;
                case "hover": found = StandIn.Hover(rest); break;
                case "move": StandIn.MouseMove(Number(words[1]), Number(words[2])); break;
                case "drag": found = StandIn.Drag(rest.Substring(0, rest.LastIndexOf(' ')), Number(words.Last())); break;
                case "type": StandIn.Type(rest); break;
                case "key":
                    var keys = words[1].Split('+').Select(t => (KeyCode)Enum.Parse(typeof(KeyCode), t, true)).ToList();
                    keys.ForEach(t => StandIn.KeyDown(t, Input.CharForKey(t)));
                    StandIn.Frame();
                    keys.ForEach(StandIn.KeyUp);
                    break;
                case "open": Say("opened " + Screens[words[1]](null, words.Length > 2 && words[2] == "stack" ? GuiActivateType.Stack : GuiActivateType.Standard)); break;
                case "fontsize":
                    ProfileManager.Instance.GetModule<MUi>().UiOverrides.FontSize = (int)Number(words[1]);
                    ConsoleStyles.Instance.PlayerPrefChanged(false, true);
                    break;
                case "frames":
                    for (var i = 0; i < (int)Number(words[1]); i++)
                    {
                        StandIn.Frame();
                        Thread.Sleep(16);
                    }

                    return;
                case "show": Console.Write(StandIn.Show()); return;
                default: Say("unknown input: " + line); return;
            }

            if (!found)
            {
                Say("nothing drawn with the text: " + rest);
            }

            StandIn.Frame();
        }

        private static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        private static void Say(string s) => Console.WriteLine("> " + s);

        private static bool Popup(IPopup popup)
        {
            GuiPopUp.Instance.Add(popup);
            return true;
        }

        /// <summary>A console window with two tabs over the caller's settings.</summary>
        public static MakeshiftConsoleUi<Settings> ConsoleScreen()
        {
            var ui = new MakeshiftConsoleUi<Settings>(Subject, "Settings console", WindowSizing.GetCentralLarge());
            ui.AddExtraBuilder(window =>
            {
                var sound = new ConsoleUiScreen(window) { Name = new Content("Sound", new ToolTip("Sound settings")) };
                var segment = sound.CreateStandardSegment();
                segment.AddInterpretter(new Button(M.m("Beep"), M.m(new ToolTip("Play a beep")), M.m("Beeped"), () => Say("beep"), "beep"));
                segment.AddInterpretter(SubjectiveFloatClampedWithBar<Settings>.Quick(Subject, 0f, 1f, 0.1f, M.m<Settings>(s => s.Volume), "Volume {0:0.#}", (s, f) => s.Volume = f, new ToolTip("The volume of the game")));
                segment.AddInterpretter(SubjectiveToggle<Settings>.Quick(Subject, "Subtitles", new ToolTip("Show subtitles"), (s, b) => s.Subtitles = b, s => s.Subtitles));
                var about = new ConsoleUiScreen(window) { Name = new Content("About", new ToolTip("About the game")) };
                about.CreateStandardSegment().AddInterpretter(StringDisplay.Quick("SeltaVel.Ui example"));
                window.SetMultipleTabs(sound, about);
            });
            return ui;
        }
    }
}
