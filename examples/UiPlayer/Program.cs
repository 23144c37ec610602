/*
 * Drives the game's UI screens from a console. Main lists the screen names when the first argument
 * is missing or unknown. Otherwise Start adds the start component and runs frames until the scene
 * has faded in, and the builder chosen from Screens opens its screen. Main then passes each stdin
 * line to Run. Run turns the line's verb into calls on StandIn, runs a frame and reports any URLs
 * or clipboard text that frame handed out. Builders show their screen in one of three ways: Popup
 * queues a popup, Hud adds a draw callback to the displayer, and the rest call ActivateGui. The
 * static Subject, Boat and the Layouts fields are state that every frame and screen shares.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using SeltaVel.Ai.Uis.Autotuning;
using SeltaVel.Core;
using SeltaVel.Core.Cameras;
using SeltaVel.Core.ChangeControl;
using SeltaVel.Core.Constants;
using SeltaVel.Core.DeveloperFeed;
using SeltaVel.Core.Enumerations;
using SeltaVel.Core.Faults;
using SeltaVel.Core.FilesAndFolders;
using SeltaVel.Core.Id;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Text;
using SeltaVel.Core.Timing;
using SeltaVel.Core.UnityCallbacks;
using SeltaVel.Ftd.LearningMaterial.LearningHelp;
using SeltaVel.Ftd.Maps.Editors;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Examples;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Examples.Credits;
using SeltaVel.Ui.Examples.Feeds;
using SeltaVel.Ui.Examples.IntegrationTests;
using SeltaVel.Ui.Examples.Log;
using SeltaVel.Ui.Examples.LogFileEmailing;
using SeltaVel.Ui.Examples.PatchNotes;
using SeltaVel.Ui.Examples.Pids;
using SeltaVel.Ui.HudSystem;
using SeltaVel.Ui.IconMaking;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.ObjViewer;
using SeltaVel.Ui.Special.Benchmarkers;
using SeltaVel.Ui.Special.ButtonsAndBars;
using SeltaVel.Ui.Special.Darkening;
using SeltaVel.Ui.Special.ExplodingTexts;
using SeltaVel.Ui.Special.InfoStore;
using SeltaVel.Ui.Special.MessageWindow;
using SeltaVel.Ui.Special.Permanent;
using SeltaVel.Ui.Special.PopUps;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Special.ScrollingMessages;
using SeltaVel.Ui.Special.Tips;
using SeltaVel.Ui.Special.ViewingProduction;
using SeltaVel.Ui.Tips;
using SeltaVel.Profiling;
using SeltaVel.Ui.TreeSelection;
using Ui.Consoles.Examples;
using UnityEngine;
using Ui.Displayer.Types.Examples;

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
            /// <summary>
            /// Starts at 0.5, inside the 0 to 1 range that the console's clamped volume bar allows.
            /// </summary>
            public float Volume = 0.5f;
            /// <summary>
            /// Starts false. The Subtitles toggle in the console's Sound tab flips it.
            /// </summary>
            public bool Subtitles;
        }

        /// <summary>
        /// One shared instance. The console screen edits it and the tree-save popup saves it, so
        /// within one run each sees the other's changes.
        /// </summary>
        public static readonly Settings Subject = new Settings();

        /// <summary>What the HUD pieces show: the player's vehicle.</summary>
        public class Vehicle
        {
            /// <summary>
            /// Shown by the HUD name element, the "dot boat" dot and the repair message. The target
            /// text also uses it when it is given a vehicle.
            /// </summary>
            public string Name = "Boat";
            /// <summary>
            /// Drives the HUD health bar's fill and its label. With 0.7 the label reads "Health
            /// 0.7".
            /// </summary>
            public float Health = 0.7f;
        }

        /// <summary>
        /// The only vehicle HudRow and WorldButtons draw. The repair dot's click handler reads its
        /// Name.
        /// </summary>
        public static readonly Vehicle Boat = new Vehicle();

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
            ["credits"] = (data, type) => new CreditsUi(new FtdCredits()).ActivateGui(type),
            ["feed"] = (data, type) => new FeedUi(Feed(data), false).ActivateGui(type),
            ["feedbugs"] = (data, type) => new FeedUi(Feed(data), true).ActivateGui(type),
            ["patchnotes"] = (data, type) => new PatchNotesUi(Read<ConfigurationManagement>(data, "changes.json")).ActivateGui(type),
            ["messages"] = (data, type) => Messages(),
            ["loading"] = (data, type) => Loading(DataFile(data, "tips.txt")),
            ["production"] = (data, type) => Production(),
            ["overlay"] = (data, type) => Overlay(type),
            ["benchmark"] = (data, type) => new GameObject("Benchmarker").AddComponent<Benchmarker>(),
            ["objviewer"] = (data, type) => ObjectViewer(),
            ["worldbuttons"] = (data, type) => WorldButtons(),
            ["hud"] = (data, type) => Hud(HudRow()),
            ["pid"] = (data, type) => new PidUi(PidProcess.Instance.Master).ActivateGui(type),
            ["autotune"] = (data, type) => new AutotuningUi(new AutotuningOptions(PidProcess.Instance.Master)).ActivateGui(type),
            ["tree"] = (data, type) => Popup(new PopupTreeView("Open", Tree(data), (s, b) => Say("picked " + s + " " + b))),
            ["treesave"] = (data, type) => Popup(new PopupTreeViewSave<Settings>("Save", Tree(data), (s, b) => Say("saved " + s + " " + b), Subject, "")),
            ["dropdown"] = (data, type) => DropDownScreen().ActivateGui(ProfileManager.Instance.GetModule<MUi>().IconParameters.Button, type),
            ["iconbuttons"] = (data, type) => new MakeshiftThrowAwayGui(IconButtons).ActivateGui(type),
            ["layouts"] = (data, type) => new MakeshiftThrowAwayGui(Layouts).ActivateGui(type),
            ["edgescroll"] = (data, type) => new EdgeScrollGui().ActivateGui(type),
            ["options"] = (data, type) => new FsOptionsMenuUi(new OptionsMenu()).ActivateGui(type),
            ["optionsftd"] = (data, type) => new FtdOptionsMenuUi(new OptionsMenu()).ActivateGui(type),
            ["gameconfig"] = (data, type) => GameConfig(data).ActivateGui(type),
            ["log"] = (data, type) => new LogUi(LogFinder(DataFile(data, "logs"))).ActivateGui(type),
            ["emaillog"] = (data, type) => new EmailLogUi(new EmailLog()).ActivateGui(type),
            ["integrationtests"] = (data, type) => new IntegrationTestRunnerUi(new Runner(TesterId, ProfileManager.Instance.GetProfileName())).ActivateGui(type),
            ["profiler"] = (data, type) => new ProfilingUi(Entry.CurrentProfile).ActivateGui(type),
        };

        /// <summary>The tester the example's integration-test results are kept for.</summary>
        public static readonly Guid TesterId = new Guid("6f1c2a40-0000-4000-8000-0000000000aa");

        /// <summary>A folder's logs, with this session's log as the current one, or a single log file.</summary>
        private static ILogFinder LogFinder(string path) => Directory.Exists(path) ? new LogFinderDirectory(new DirectoryInfo(path), AdvLogger.CurrentLogFile) : new LogFinderList(new[] { new FileInfo(path) });

        /// <summary>
        /// Exits with 0 when there are no arguments or when stdin ends. Exits with 1 when the
        /// screen name is unknown.
        /// </summary>
        public static int Main(string[] args)
        {
            // The name is checked before Start, so a wrong name prints the list without building
            // the scene.
            if (args.Length == 0 || !Screens.ContainsKey(args[0]))
            {
                Console.WriteLine("Screens: " + string.Join(", ", Screens.Keys));
                // For example, no arguments print the list and exit with 0, while "foo" prints the
                // list and exits with 1.
                return args.Length == 0 ? 0 : 1;
            }

            // The scene is built and faded in before the screen opens.
            Start();
            // The optional second argument is the data path. When it is null, DataFile falls back
            // to the example's data/ folder and Tree falls back to a temp folder. The first screen
            // always opens with Standard activation.
            Screens[args[0]](args.Length > 1 ? args[1] : null, GuiActivateType.Standard);
            // This frame draws the opened screen before the first input line is read.
            StandIn.Frame();
            string line;
            // ReadLine returns null when input ends, so a piped file of lines is replayed in order
            // and then the program exits.
            while ((line = Console.ReadLine()) != null)
            {
                // Each line's input and frames run to completion before the next line is read.
                Run(line);
            }

            return 0;
        }

        /// <summary>The host's part: the scene's GameObject with the game's start component, and frames in real time until the scene has faded in.</summary>
        public static void Start()
        {
            // The scene's start component goes on a new GameObject, and the frames below let it
            // run. Start must be called once, before any screen opens.
            new GameObject("Game").AddComponent<UnityCallbacks>();
            // Runs at least two frames because of i < 2. After that it keeps running while the
            // scene-load alpha is above 0.05. For example, with the alpha at 1, it runs until the
            // fade brings it to 0.05 or below.
            for (var i = 0; i < 2 || PauseDarkeningGui.Instance.GetSceneLoadAlpha() > 0.05f; i++)
            {
                StandIn.Frame();
                // Waits 15 ms between frames so real time passes while the scene fades in.
                Thread.Sleep(15);
            }
        }

        /// <summary>Runs one input line (see README.md), then a frame.</summary>
        public static void Run(string line)
        {
            // Words are separated by single spaces, so two spaces in a row give an empty word. The
            // first word is the verb.
            var words = line.Trim().Split(' ');
            // The text after the verb and one space. "click Save game" gives "Save game", and a
            // bare "press" gives "".
            var rest = line.Trim().Length > words[0].Length ? line.Trim().Substring(words[0].Length + 1) : "";
            // Stays true for verbs that don't search drawn text. Only click, rclick, hover and
            // drag can lead to the "nothing drawn" report.
            var found = true;
            switch (words[0])
            {
                case "click": found = StandIn.Click(rest); break;
                // The same search by drawn text as click, but with button 1.
                case "rclick": found = StandIn.Click(rest, 1); break;
                case "hover": found = StandIn.Hover(rest); break;
                // Coordinates are parsed with the invariant culture, so "12.5" works on any
                // locale.
                case "move": StandIn.MouseMove(Number(words[1]), Number(words[2])); break;
                // Same as a move followed by press.
                case "clickat": StandIn.MouseMove(Number(words[1]), Number(words[2])); StandIn.MouseDown(0); StandIn.MouseUp(0); break;
                // The last word is the number and everything before the last space is the text to
                // find. "drag Volume 0.3 40" finds "Volume 0.3" and passes 40. A rest with no
                // space gives LastIndexOf -1, and Substring then throws.
                case "drag": found = StandIn.Drag(rest.Substring(0, rest.LastIndexOf(' ')), Number(words.Last())); break;
                // The whole rest is typed, inner spaces included.
                case "type": StandIn.Type(rest); break;
                case "key":
                    // Parts joined by '+' are parsed case-insensitively as KeyCode names, as in
                    // "key leftcontrol+c". An unknown name makes Enum.Parse throw.
                    var keys = words[1].Split('+').Select(t => (KeyCode)Enum.Parse(typeof(KeyCode), t, true)).ToList();
                    // Every key goes down, a frame runs with all of them held, and then all come
                    // up before the frame after the switch. The UI therefore sees the whole
                    // combination held in one frame.
                    keys.ForEach(t => StandIn.KeyDown(t, Input.CharForKey(t)));
                    StandIn.Frame();
                    keys.ForEach(StandIn.KeyUp);
                    break;
                // This guarded case comes before the plain "open" case, so an unknown name is
                // reported instead of the dictionary lookup throwing. It returns without a frame.
                case "open" when !Screens.ContainsKey(words[1]): Say("unknown screen: " + words[1]); return;
                // A third word of "stack" picks Stack activation, and anything else picks
                // Standard. The data argument is null, so builders use their defaults. The
                // builder's boolean result is printed.
                case "open": Say("opened " + Screens[words[1]](null, words.Length > 2 && words[2] == "stack" ? GuiActivateType.Stack : GuiActivateType.Standard)); break;
                case "fontsize":
                    // Writes the size into the profile's UI module and then tells the console
                    // styles that the player preference changed. The number is truncated, so 14.7
                    // becomes 14.
                    ProfileManager.Instance.GetModule<MUi>().UiOverrides.FontSize = (int)Number(words[1]);
                    ConsoleStyles.Instance.PlayerPrefChanged(false, true);
                    break;
                case "frames":
                    // Runs N frames 16 ms apart. N is parsed as a float and truncated, so "frames
                    // 2.9" runs 2 frames.
                    for (var i = 0; i < (int)Number(words[1]); i++)
                    {
                        StandIn.Frame();
                        Thread.Sleep(16);
                    }

                    // Returns before the closing frame and SayHanded. Anything these frames handed
                    // out is reported after the next line that reaches the end of Run.
                    return;
                case "scroll": StandIn.Scroll(Number(words[1])); break;
                // Writes the drawn output raw, without the "> " prefix and without a frame.
                case "show": Console.Write(StandIn.Show()); return;
                // Presses and releases button 0 at the current mouse position.
                case "press": StandIn.MouseDown(0); StandIn.MouseUp(0); break;
                // The whole line is echoed back, and no frame runs.
                default: Say("unknown input: " + line); return;
            }

            if (!found)
            {
                Say("nothing drawn with the text: " + rest);
            }

            // One frame makes the input take effect, and then the frame's handed-out URLs and
            // clipboard text are reported.
            StandIn.Frame();
            SayHanded();
        }

        /// <summary>
        /// How many entries of Application.OpenedUrls have already been reported.
        /// </summary>
        private static int _urlsSaid;
        /// <summary>
        /// Starts empty, so the first non-empty clipboard text is reported.
        /// </summary>
        private static string _clipboardSaid = "";

        /// <summary>Says what the frame handed to the host: addresses to open and text for the clipboard.</summary>
        private static void SayHanded()
        {
            // First clamps the count to the list's current length in case the list shrank. It then
            // reports each new entry once. With 2 already said and 4 in the list, it says entries
            // 2 and 3 and ends at 4.
            for (_urlsSaid = Math.Min(_urlsSaid, Application.OpenedUrls.Count); _urlsSaid < Application.OpenedUrls.Count; _urlsSaid++)
            {
                Say("opened " + Application.OpenedUrls[_urlsSaid]);
            }

            // Reported only when the text changes, so copying the same text twice in a row is
            // reported once.
            if (GUIUtility.systemCopyBuffer != _clipboardSaid)
            {
                _clipboardSaid = GUIUtility.systemCopyBuffer;
                Say("clipboard:\n" + _clipboardSaid);
            }
        }

        /// <summary>
        /// The invariant culture keeps '.' as the decimal point. Text that isn't a number throws
        /// FormatException.
        /// </summary>
        private static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>
        /// The "&gt; " prefix sets the example's own reports apart from the raw output of show.
        /// </summary>
        private static void Say(string s) => Console.WriteLine("> " + s);

        /// <summary>
        /// Hands the popup to the popup manager and returns true regardless.
        /// </summary>
        private static bool Popup(IPopup popup)
        {
            GuiPopUp.Instance.Add(popup);
            return true;
        }

        /// <summary>The data file the caller named, or else the example's own of that name under data/.</summary>
        private static string DataFile(string data, string name) => data ?? Path.Combine(AppContext.BaseDirectory, "data", name);

        /// <summary>A data file as the game would hand it in (JSON mapping onto the classes); by default the example's own under data/.</summary>
        private static T Read<T>(string data, string name)
        {
            // IncludeFields is set so public fields are filled as well as properties. A missing
            // file or bad JSON throws here.
            return JsonSerializer.Deserialize<T>(File.ReadAllText(DataFile(data, name)), new JsonSerializerOptions { IncludeFields = true });
        }

        /// <summary>The developer feed as the game hands it in: the items the player dismissed before are marked.</summary>
        private static DeveloperFeed Feed(string data)
        {
            // Once read, the profile's feed module marks the items the player dismissed before,
            // and then the feed is handed to the UI.
            var feed = Read<DeveloperFeed>(data, "feed.json");
            ProfileManager.Instance.GetModule<MFeed>().MarkDismissed(feed.TheFeed);
            return feed;
        }

        /// <summary>A console window with two tabs over the caller's settings.</summary>
        public static MakeshiftConsoleUi<Settings> ConsoleScreen()
        {
            // The window is bound to Subject. The extra builder below receives the window and
            // gives it two tabs.
            var ui = new MakeshiftConsoleUi<Settings>(Subject, "Settings console", WindowSizing.GetCentralLarge());
            ui.AddExtraBuilder(window =>
            {
                var sound = new ConsoleUiScreen(window) { Name = new Content("Sound", new ToolTip("Sound settings")) };
                var segment = sound.CreateStandardSegment();
                segment.AddInterpretter(new Button(M.m("Beep"), M.m(new ToolTip("Play a beep")), M.m("Beeped"), () => Say("beep"), "beep"));
                // The value is clamped to 0 to 1 in steps of 0.1. The format shows 0.5 as "Volume
                // 0.5" and 1 as "Volume 1".
                segment.AddInterpretter(SubjectiveFloatClampedWithBar<Settings>.Quick(Subject, 0f, 1f, 0.1f, M.m<Settings>(s => s.Volume), "Volume {0:0.#}", (s, f) => s.Volume = f, new ToolTip("The volume of the game")));
                // The setter writes Subtitles on the given settings object, and the getter reads
                // it back for the toggle's state.
                segment.AddInterpretter(SubjectiveToggle<Settings>.Quick(Subject, "Subtitles", new ToolTip("Show subtitles"), (s, b) => s.Subtitles = b, s => s.Subtitles));
                var about = new ConsoleUiScreen(window) { Name = new Content("About", new ToolTip("About the game")) };
                about.CreateStandardSegment().AddInterpretter(StringDisplay.Quick("SeltaVel.Ui example"));
                // Makes Sound and About the window's tabs, in that order.
                window.SetMultipleTabs(sound, about);
            });
            return ui;
        }

        /// <summary>The game's HUD: the displayer draws it while no UI is up, unless F9 has hidden it.</summary>
        public class HudUi : IUi
        {
            /// <summary>
            /// Set by Hud to the callback that draws this HUD piece.
            /// </summary>
            public Action Draw;

            public void OnGui()
            {
                // When displayGUIs is false, Draw is skipped for that frame.
                if (GuiDisplayBase.displayGUIs)
                {
                    Draw();
                }
            }
        }

        private static bool Hud(Action draw)
        {
            // Each call adds another HudUi to the displayer's list, so opening a HUD screen twice
            // draws it twice.
            GuiDisplayer.GetSingleton().Uis.Add(new HudUi { Draw = draw });
            return true;
        }

        /// <summary>A message of the strip: a left click tells the info store, a right click the caller.</summary>
        public class StripMessage : AbstractMessage
        {
            public StripMessage(string text)
            {
                // The content's tooltip string is "strip " plus the text, for example "strip Fuel
                // low".
                Content = new GUIContent(text, "strip " + text);
                ToolTip = new ToolTip("About " + text);
            }

            public override GUIContent Content { get; set; }
            public override float Progress { get; set; }
            /// <summary>
            /// 120 by 30 matches the per-message size the strip is built with in Messages.
            /// </summary>
            public override float WidthRequired { get; set; } = 120;
            public override float HeightRequired { get; set; } = 30;
            public override IToolTip ToolTip { get; set; }
            /// <summary>
            /// Adds a line such as "Fuel low seen" to the info store, which the same HUD draws with
            /// DisplayInfo.
            /// </summary>
            public override void LeftClick() => InfoStore.Add(Content.text + " seen");
            public override void RightClick() => Say("right " + Content.text);
        }

        /// <summary>A tutorial level's HUD (it keeps the HUD on): info lines, crits, a ticker, a strip of messages and an exploding text.</summary>
        private static bool Messages()
        {
            // Refusing the HUD-toggle operation is what keeps this level's HUD on.
            TutorialSettings.AvailabilityOf.Refused.Add(Operation.s_hudDisplayToggle);
            InfoStore.Add("Welcome aboard");
            CritStore.AddCritical(new CritSnippet(CriticalType.MajorHit, 3f));
            ScrollingMessage.Instance.AddMessage(new ScrollMessage("Storm warning: winds of 40 knots"));
            ExplodingTextOverlay.GetSingleton().DisplayText("Battle Begins!");
            // The strip's rect starts at (500, 20) with zero size, and its 120 by 30 message size
            // matches StripMessage.
            var strip = new MessageWindow(new Rect(500, 20, 0, 0), 120, 30, 3, true);
            // Three messages are added in order, each handling its own clicks.
            new[] { "Fuel low", "Ammo low", "Docked" }.ToList().ForEach(t => strip.AddMessage(new StripMessage(t)));
            return Hud(() =>
            {
                // Drawn every HUD frame in order: info lines at (10, 1), crits at (960, 540), and
                // then the strip.
                InfoStore.DisplayInfo(10, 1);
                CritStore.DisplayCrits(960, 540);
                strip.Display();
            });
        }

        /// <summary>The game's scene loader: it hands in the tips (one a line) and starts a scene change.</summary>
        private static bool Loading(string tipsFile)
        {
            // Each line of the file becomes one tip, and the line's own text is passed for both of
            // the string arguments. The new collection is not kept in a variable.
            new TipsOfTheDayCollection(File.ReadAllLines(tipsFile).Select(t => new SeltaVel.Localisation.Widgets.LocalStringScraped("TipsOfTheDay", t, t)).ToList());
            // The darkening is put into its scene-change state before the SceneChange event is
            // raised.
            PauseDarkeningGui.Instance.SetSceneChange();
            GameEvents.SceneChange.Raise();
            return true;
        }

        /// <summary>The scene's main camera, 20 units behind the origin, as the player's camera sets CamData.</summary>
        private static ICamTrans SceneCamera()
        {
            // Reuses Camera.main when there is one. Otherwise it creates a camera tagged
            // MainCamera, so later Camera.main lookups find it.
            var camera = Camera.main ?? new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            // A chained assignment, so the camera and CamData both get (0, 0, -20).
            camera.transform.position = SeltaVel.Core.Constants.Get.CamData.Position = new Vector3(0, 0, -20);
            // The transformer is stored in CamData and also returned. Production and WorldButtons
            // both call this.
            return SeltaVel.Core.Constants.Get.CamData.CameraTransformer = new CamTrans(camera);
        }

        public class Metal : IResourceForProductionOverlay
        {
            /// <summary>
            /// The resource identifies itself by the name "Metal".
            /// </summary>
            public ComponentId ComponentId { get; } = new ComponentId { Name = "Metal" };
            /// <summary>
            /// With this unit, the note for the salvage of 12 reads in kg.
            /// </summary>
            public string UnitString => "kg";
        }

        /// <summary>A salvage of 12 kg of metal at the world's origin, its note drawn by the HUD.</summary>
        private static bool Production()
        {
            // The overlay gets the scene camera's transformer before any note is added.
            ProductionOverlay.Instance.CameraTransformer = SceneCamera();
            ProductionOverlay.Instance.Add(new ProductionNoteSalvage(new Metal(), 12, Vector3.zero, 0));
            // The overlay's own OnGui becomes the HUD draw callback.
            return Hud(ProductionOverlay.Instance.OnGui);
        }

        /// <summary>The scene's developer overlay and its always-on layer, over a build-mode GUI that allows side bars.</summary>
        public class DeveloperOverlay : SeltaVel.Ui.Special.Overlays.OverlayAbstract
        {
            /// <summary>
            /// Shows Time.frameCount, so the label changes every frame.
            /// </summary>
            protected override void DisplayContent() => GUILayout.Label("Frame " + Time.frameCount);
        }

        public class VersionLayer : PermanentGui
        {
            /// <summary>
            /// A fixed 200 by 30 rect whose top is 30 pixels above the screen's bottom edge.
            /// </summary>
            public override void OnGuiFlowDown() => GUI.Label(new Rect(10, Screen.height - 30, 200, 30), "SeltaVel 1.0");
        }

        private static bool Overlay(GuiActivateType type)
        {
            // Both overlay components go on one GameObject named "Overlays".
            var scene = new GameObject("Overlays");
            scene.AddComponent<DeveloperOverlay>();
            scene.AddComponent<VersionLayer>();
            SeltaVel.Ui.Special.Overlays.Console.WriteToConsole("Overlay opened");
            var build = new MakeshiftThrowAwayGui(() => GUILayout.Label("Build mode"));
            // Sidebars are allowed on the build GUI before it is activated.
            build.GuiSettings.AllowSidebars = true;
            return build.ActivateGui(type);
        }

        public class Ship : IItemToDisplay
        {
            /// <summary>
            /// The simple render is an empty GameObject named "Ship".
            /// </summary>
            public GameObject BuildASimpleRender() => new GameObject("Ship");
            /// <summary>
            /// The ship's largest dimension is given as 2.
            /// </summary>
            public float GetMaximumDimension() => 2;
        }

        /// <summary>The scene's object viewer showing a ship in a rect the HUD frames with its name and heading.</summary>
        private static bool ObjectViewer()
        {
            // The component is added before GetSingleton is called on it below.
            new GameObject("ObjViewer").AddComponent<ObjViewer>();
            var rect = new Rect(900, 500, 300, 200);
            ObjViewer.GetSingleton().BeginDisplay(new Ship(), rect);
            return Hud(() =>
            {
                // The GUI matrix is set to the scaled one before the rect is drawn.
                UiMatrix.Scale();
                var shown = ObjViewer.GetSingleton().GetDisplayedObject();
                var heading = shown.transform.forward;
                // The heading is Atan2(x, z) in degrees, rounded. Forward (0, 0, 1) gives 0°, (1,
                // 0, 0) gives 90° and (-1, 0, 0) gives -90°.
                GUI.Box(rect, shown.name + " " + Mathf.RoundToInt(Mathf.Atan2(heading.x, heading.z) * Mathf.Rad2Deg) + "°");
            });
        }

        /// <summary>World-space pieces: a crate button, a fuel bar and the boat's dots, all clickable.</summary>
        private static bool WorldButtons()
        {
            // Called for its side effect of setting up the main camera and CamData. The return
            // value is not used.
            SceneCamera();
            var bar = new ButtonBarDisplay();
            // A 2 by 2 texture named "crate" is the image for both the button and the bar.
            var crate = new Texture2D(2, 2) { name = "crate" };
            // The set starts with a dot whose text is the vehicle's Name. A repair dot with a
            // left-click handler is added next.
            var dots = new DotSet<Vehicle>(new Dot<Vehicle>("dot boat", M.m<Vehicle>(v => v.Name), M.m<Vehicle>(new ToolTip("The boat"))));
            dots.Add(new Dot<Vehicle>("dot repair", M.m<Vehicle>("Repair"), M.m<Vehicle>(new ToolTip("Repair it"))) { OnLeftClick = v => Say("repair " + v.Name) });
            return Hud(() =>
            {
                // A true result is reported as a click on the crate button at world position (-5,
                // 0, 0).
                if (bar.DisplayButton(crate, new Vector3(-5, 0, 0), new ToolTip("A crate"), Color.white, "crate", 50, 100))
                {
                    Say("crate clicked");
                }

                // The bar at (5, 0, 0) is drawn 0.6 full, and a true result is reported as a click
                // on it.
                if (bar.DisplayBar(crate, new Vector3(5, 0, 0), 0.6f, "Fuel 60%", new ToolTip("Fuel"), Color.green, "fuel", 50, 100))
                {
                    Say("fuel clicked");
                }

                // The dots are drawn for Boat at (0, 5, 0), so the repair handler receives Boat.
                dots.Draw(new DrawOptions(), Boat, new Vector3(0, 5, 0));
            });
        }

        /// <summary>A HUD row: the boat's name with its key-cap and icon, its health bar, and the target's name (no target: nothing).</summary>
        private static Action HudRow()
        {
            // The name text leaves space for an image. The elements added next put the G key-cap
            // and the question-mark icon on its right.
            var name = new UiComposite<Vehicle>("hud name", new ToolTip("Your boat"), new UiText<Vehicle>(M.m<Vehicle>(v => v.Name)) { SpaceForImage = true });
            name.AddElement(new UiKeyPress<Vehicle>(new KeyDef(KeyCode.G, KeyMod.None)));
            name.AddElement(new UiTex<Vehicle>(R_Icons.QuestionMark.Get(), Positioning.Right));
            var health = new UiComposite<Vehicle>("hud health", new ToolTip("Its health"), new UiBar<Vehicle>(M.m<Vehicle>(v => "Health " + v.Health), M.m<Vehicle>(v => v.Health)));
            var target = new UiComposite<Vehicle>("hud target", new ToolTip("The target"), new UiText<Vehicle>(M.m<Vehicle>(v => "Target " + v.Name)));
            return () =>
            {
                // The whole row sits in a 900 by 60 area at (10, 900).
                GUILayout.BeginArea(new Rect(10, 900, 900, 60));
                GUILayout.BeginHorizontal();
                // Only the name element's click result is checked. It is reported as a left or
                // right click.
                var clicked = name.Draw(Boat);
                if (clicked.Clicked)
                {
                    Say("hud " + (clicked.LeftClick ? "left" : "right") + " click");
                }

                health.Draw(Boat);
                // The target is drawn with no vehicle.
                target.Draw(null);
                GUILayout.EndHorizontal();
                GUILayout.EndArea();
            };
        }

        /// <summary>
        /// A file tree over the data folder (else a folder under the temp dir; a few files are made in it if it does not
        /// exist): files saved as .json, a new-folder box, and cut and paste of files between folders.
        /// </summary>
        public static TreeSelectorGuiElement<DiskFile, DiskFolder> Tree(string data)
        {
            // Uses the caller's folder, or else a fixed folder under the system temp directory.
            var folder = data ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "SeltaVelTree");
            // Files are seeded only when the folder doesn't exist. An existing folder, even an
            // empty one, is used as it is.
            if (!System.IO.Directory.Exists(folder))
            {
                // Creating the Ships subfolder also creates the folder above it.
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "Ships"));
                // Write times are set 3, 2 and 1 days back, so the tree's newest-first sort lists
                // zeppelin, then airship, then boat. "Ships/frigate" goes into the subfolder.
                foreach (var (name, day) in new[] { ("boat", 3), ("airship", 2), ("zeppelin", 1), ("Ships/frigate", 1) })
                {
                    System.IO.File.WriteAllText(System.IO.Path.Combine(folder, name + ".json"), "{}");
                    System.IO.File.SetLastWriteTimeUtc(System.IO.Path.Combine(folder, name + ".json"), DateTime.UtcNow.AddDays(-day));
                }
            }

            var styles = R_Ui.SO_TreeView.Get();
            // Declared first so the Submit and Click handlers below can capture tree before it is
            // assigned.
            TreeSelectorGuiElement<DiskFile, DiskFolder> tree = null;
            // The root shows only .json files. The last argument sorts each list with b compared
            // to a, which puts the newest write time first.
            tree = new TreeSelectorGuiElement<DiskFile, DiskFolder>(new DiskFolder(folder, ".json"), f => f.Name, d => d.Name, d => d.GetFiles(), d => d.GetFolders(), l => l.Sort((a, b) => b.LastWriteTime.CompareTo(a.LastWriteTime)));
            var newFolder = new TreeSelectorTextAction<DiskFolder, DiskFolder> { CreateStyle = styles.beingNewFolder, CancelStyle = styles.endNewFolder, SubmitStyle = styles.makeNewFolder };
            newFolder.Submit += (o, e) =>
            {
                // The folder is created under the current source folder, and Refresh then shows
                // it.
                tree.CurrentSource.CreateFolder(e.Text);
                tree.Refresh();
            };
            var cut = new TreeSelectorCut<DiskFile, DiskFolder>
            {
                NotSelectedButtonInfo = new ButtonInfo { Style = styles.beginCut, Tooltip = "Cut this file", ToolTipIdentifier = "cut" },
                SelectedButtonInfo = new ButtonInfo { Style = styles.endCut, Tooltip = "Keep this file here", ToolTipIdentifier = "uncut" }
            };
            // The paste action shares the cut action's selected list, so files marked with cut are
            // the ones paste moves into the chosen folder.
            var paste = new TreeSelectorPaste<DiskFolder, DiskFile>(cut.GetSelectedList())
            {
                PasteButtonInfo = new ButtonInfo { Style = styles.paste },
                NameGetter = f => f.Name,
                fnPasteFile = (f, file) => file.MoveTo(f)
            };
            // The tree is refreshed after a paste so the moved files appear in their new folder.
            paste.Click += (o, e) => tree.Refresh();
            // Cut is added as a per-file action, while new-folder and paste are per-folder
            // actions.
            tree.DataActions.Add(cut);
            tree.SourceActions.Add(newFolder);
            tree.SourceActions.Add(paste);
            return tree;
        }

        /// <summary>The style editor's choice of button maker: a drop-down of the makers, the default marked.</summary>
        public static MakeshiftConsoleUi<ImChoice> DropDownScreen()
        {
            // The choice is the profile module's own object, so picking an option edits the
            // profile directly.
            var choice = ProfileManager.Instance.GetModule<MUi>().IconParameters.Button;
            var ui = new MakeshiftConsoleUi<ImChoice>(choice, "Button style", WindowSizing.GetCentralLarge());
            // The options come from Creator, with the default choice marked. The first lambda
            // marks as current the option whose identifier equals CurrentChoice, and the second
            // stores the picked identifier.
            ui.AddExtraBuilder(window => window.Screen.CreateStandardSegment().AddInterpretter(new DropDown<ImChoice, Creator.MakerOption>(choice, Creator.GetDropDownOfOptions(choice.DefaultChoice),
                (c, m) => c.CurrentChoice == m.Identifier, (c, m) =>
                {
                    c.CurrentChoice = m.Identifier;
                    Say("maker " + m.Attribute.Name);
                })));
            return ui;
        }

        /// <summary>
        /// Fire also gets F as a key that acts as a left click.
        /// </summary>
        public static readonly UiDef Fire = new UiDef("fire", Guid.Empty, new ToolTip("Fire the guns")) { ButtonText = "Fire" }.AddLeftClickKeyPress(new KeyDef(KeyCode.F, KeyMod.None)) as UiDef;

        /// <summary>
        /// Hold is drawn already selected.
        /// </summary>
        public static readonly UiDef Hold = new UiDef("hold", Guid.Empty, new ToolTip("Hold fire")) { ButtonText = "Hold", Selected = true };

        /// <summary>A HUD's icon buttons: one bound to a key, one selected.</summary>
        public static void IconButtons()
        {
            foreach (var def in new[] { Fire, Hold })
            {
                var input = def.DisplayButton();
                // Input is reported only on frames where a button returns something other than
                // None.
                if (input != InputType.None)
                {
                    Say(def.ButtonText + " " + input);
                }
            }
        }

        /// <summary>
        /// These statics hold the Layouts editor's values between frames, because each frame
        /// redraws from them and stores what the widgets return.
        /// </summary>
        public static float Speed = 12f;
        public static bool Armed;
        public static float Volume = 4f;
        public static SortMethod Sort;
        public static NodeLayer Layer = NodeLayer.Constant;
        public static readonly ErrorReturnHolder Errors = new ErrorReturnHolder();

        /// <summary>An editor's rows, sliders, toggles from an enum, a bar and buttons, drawn with the IMGUI helpers.</summary>
        public static void Layouts()
        {
            // The error is added only while armed and only when the list is empty, so there is at
            // most one entry.
            if (Errors.Errors.Count == 0 && Armed)
            {
                Errors.Errors.Add(new ErrorReturn("Armed with no ammo", "Disarm", () => Armed = false));
            }

            // When the typed text doesn't parse, the conversion returns the current Speed, so the
            // value stays as it was.
            Speed = MapEditorGuiCommon.EditAttribute("Speed", Speed, c => c.Success ? c.Number : Speed, new ToolTip("Top speed"));
            Armed = MapEditorGuiCommon.BoolEditor("Armed", Armed, "Weapons free");
            // Errors are drawn with their fix buttons before the removal below. A "Disarm" fix
            // clears Armed during this call.
            MapEditorGuiCommon.DisplayErrorMessagesAndFixes(Errors);
            // The predicate ignores the entry, so once Armed is false every error is removed.
            // While armed, all of them stay.
            Errors.Errors.RemoveAll(e => !Armed);
            GUISliders.TextWidth = 100;
            Volume = GUISliders.LayoutDisplaySlider("Volume", Volume, 0f, 10f, toolTip: new ToolTip("Sound volume"));
            // The slider gets a 0 to 0 range plus toggles generated from NodeLayer, and the float
            // is cast back through int to the enum.
            Layer = (NodeLayer)(int)GUISliders.LayoutDisplaySlider("Layer", (float)Layer, 0f, 0f, TheToggles: TogglesFtD.AutoGenerateToggles<NodeLayer>());
            Sort = (SortMethod)TogglesFtD.LayoutDisplay((int)Sort, TogglesFtD.AutoGenerateToggles<SortMethod>());
            // The bar's fraction is Volume divided by 10, so a Volume of 4 gives 0.4 with the
            // label "Volume 4".
            new GUIBar().DrawBarLayout(Volume / 10f, "Volume " + Volume);
            // Fires on a click or on the L key, and either one is reported as "launch".
            if (ButtonHelp.StandardButtonWithButtonTrigger("Launch", new ToolTip("Launch the drone"), new KeyDef(KeyCode.L, KeyMod.None), false, new SeltaVel.Ui.Layouts.Styles()))
            {
                Say("launch");
            }

            // The rect comes from the layout, sized for a standard button labelled "Good".
            if (GoodButton.Draw(GUILayoutUtility.GetRect(new GUIContent("Good"), GUI.skin.button), new GUIContent("Good"), GUI.skin.button))
            {
                Say("good");
            }
        }

        /// <summary>A HUD layer: the border drawer's edge scroll moving the camera, and a warning turned toward a world position.</summary>
        public class EdgeScrollGui : ThrowAwayGui
        {
            public readonly BoarderDrawer Border = new BoarderDrawer();
            public Vector2 CameraShift;
            /// <summary>
            /// Each EdgeScrollGui creates its own GameObject named "Camera" when it is constructed.
            /// </summary>
            private readonly ICamTrans _camera = new CamTrans(new GameObject("Camera").AddComponent<Camera>());

            /// <summary>
            /// Left empty, so the GUI keeps whatever settings it starts with.
            /// </summary>
            public override void SetGuiSettings()
            {
            }

            public override void OnGui()
            {
                // The matrix is unscaled before the border and label are drawn, and the label's
                // rect is unscaled to match.
                UiMatrix.Unscale();
                Border.Draw();
                // The border's per-frame shifts are added up and never reset, so the label shows
                // the total shift so far.
                CameraShift += new Vector2(Border.XCamShift, Border.YCamShift);
                GUI.Label(new Rect(560, 380, 160, 40).Unscale(), "Camera " + CameraShift.x + "," + CameraShift.y);
                using (var rotated = new RotatedUi(_camera))
                {
                    // The label is placed at world position (5, 2, 20) as seen through this GUI's
                    // camera. The using block disposes the helper after drawing.
                    rotated.RotatedTextOnPosition(new Vector3(5f, 2f, 20f), "Enemy");
                }
            }
        }

        /// <summary>The game-constant editor at the middle stage (a campaign's), after the first stage's constants (a planet's) read from the data file.</summary>
        public static GameConfigEditUiFtd GameConfig(string data)
        {
            // Initial comes from the data file, and Middle starts as a new default configuration
            // that the editor then changes at the Middle stage.
            ConfigurableConstantsNow.Instance.Initial = Read<GameConstantsConfiguration>(data, "gameconfig.json");
            ConfigurableConstantsNow.Instance.Middle = new GameConstantsConfiguration();
            return new GameConfigEditUiFtd(ConfigurableConstantsNow.Instance.Middle, ChangeStage.Middle);
        }
    }
}
