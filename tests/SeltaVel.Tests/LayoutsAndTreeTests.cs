/*
 * Covers the example's more specialised widgets: drop-downs, the file tree with its picker and
 * save popups, icon buttons, IMGUI layout rows, an enum slider, an edge-scroll HUD, uGUI theme
 * helpers, the button cloud and the icon makers. Helpers at the top capture Console output and
 * open a tree over a fresh temporary folder. They also press text-less controls by their place
 * among controls of the same kind and tooltip, since the tree's icon buttons can only be told
 * apart that way. Some tests change shared state, such as profile choices, font size and
 * Get.IsUnitTesting, and set it back before they end.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Enumerations;
using SeltaVel.Core.Types;
using SeltaVel.Effects.MusicManagers;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.ButtonCloud;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.IconMaking;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Special.PopUps;
using SeltaVel.Ui.uGui;
using UiPlayer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SeltaVel.Tests
{
    /// <summary>Drop-downs, the file tree and its popups, icon buttons, the IMGUI and uGUI helpers, icon makers.</summary>
    public class LayoutsAndTreeTests : PlayerTests
    {
        /// <summary>
        /// Sends Console output to a new writer until the next SetOut, and returns the writer so
        /// the test can read what the example printed.
        /// </summary>
        private static StringWriter Capture()
        {
            var output = new StringWriter();
            Console.SetOut(output);
            return output;
        }

        /// <summary>A tree screen over a new folder, which the example fills with boat (3 days old), airship (2), zeppelin (1) and Ships/frigate.</summary>
        private static string OpenTree(string screen)
        {
            // The GUID gives every call its own folder, so runs never see each other's files; one
            // frame is drawn so that controls can be found afterwards.
            var folder = Path.Combine(Path.GetTempPath(), "SeltaVelTreeTest" + Guid.NewGuid());
            Assert.True(Program.Screens[screen](folder, GuiActivateType.Standard));
            StandIn.Frame();
            return folder;
        }

        /// <summary>Presses the index-th text-less control of that kind and tooltip (the tree's icon buttons, text fields).</summary>
        private static void Press(int index, string tip = "", string kind = "button")
        {
            // Matches controls in draw order, so ElementAt throws when fewer than index + 1 match;
            // the invariant culture keeps a dot as the decimal separator in the move line.
            var centre = StandIn.Drawn.Where(d => d.Kind == kind && d.Text == "" && d.Tooltip == tip).ElementAt(index).Rect.center;
            Run(string.Format(CultureInfo.InvariantCulture, "move {0} {1}", centre.x, centre.y), "press");
        }

        /// <summary>
        /// Keeps only the three known file names, in draw order, so folders and other buttons are
        /// left out.
        /// </summary>
        private static string[] Files() => StandIn.Drawn.Where(d => d.Kind == "button" && new[] { "airship", "boat", "zeppelin" }.Contains(d.Text)).Select(d => d.Text).ToArray();

        [Fact]
        public void TreePopup_BrowsesSortsMakesAFolderCutsPastesAndPicks()
        {
            var output = Capture();
            var folder = OpenTree("tree");
            // Button 1 sorts by name and button 2 by date, which puts the newest first: zeppelin
            // (1 day), airship (2), boat (3); the date choice is stored in the profile, and
            // pressing 1 again restores name order.
            Press(1);
            Assert.Equal(new[] { "airship", "boat", "zeppelin" }, Files());
            Press(2);
            Assert.Equal(new[] { "zeppelin", "airship", "boat" }, Files());
            Assert.Equal(SortMethod.Date, ProfileManager.Instance.GetModule<MUi>().TreeViewSortMethod);
            Press(1);

            // Opening the bracketed Ships folder shows frigate, and button 0 goes back up to the
            // root.
            Run("click [Ships]");
            Assert.True(Drawn("frigate") && !Drawn("boat"));
            Press(0);
            Assert.True(Drawn("boat"));

            // Button 3 opens a name field, text field 0 takes the name, and button 4 creates the
            // folder on disk.
            Press(3);
            Press(0, kind: "textfield");
            Run("type Planes");
            Press(4);
            Assert.True(Directory.Exists(Path.Combine(folder, "Planes")));

            // Cuts boat through the second cut button, and pasting inside Planes moves boat.json
            // there.
            Press(1, "cut");
            Run("click [Planes]", "click Paste");
            Assert.True(File.Exists(Path.Combine(folder, "Planes", "boat.json")));
            // Select answers with the path relative to the tree root and True, then closes the
            // popup.
            Run("click boat", "click Select");
            Assert.Contains("> picked Planes/boat True", output.ToString());
            Assert.False(GuiPopUp.Instance.InUse);
        }

        [Fact]
        public void TreeSave_WritesTheTypedNameAndRefusesAnEmptyNameOrAFailedSave()
        {
            var output = Capture();
            var folder = OpenTree("treesave");
            // Save with no name keeps the popup open; once a name is typed, the file holds the
            // serialised settings, which include Volume.
            Run("click Save");
            Assert.True(GuiPopUp.Instance.InUse);
            Press(0, kind: "textfield");
            Run("type fleet", "click Save");
            Assert.Contains("\"Volume\"", File.ReadAllText(Path.Combine(folder, "fleet.json")));
            Assert.Contains("> saved fleet True", output.ToString());

            // Deleting the new folder makes the next save fail, so the popup stays open and prints
            // nothing, and Cancel then answers with an empty name and False.
            folder = OpenTree("treesave");
            Directory.Delete(folder, true);
            Press(0, kind: "textfield");
            Run("type lost", "click Save");
            Assert.True(GuiPopUp.Instance.InUse);
            Assert.DoesNotContain("saved lost", output.ToString());
            Run("click Cancel");
            Assert.Contains("> saved  False", output.ToString());
        }

        [Fact]
        public void DropDown_ShowsTheCurrentItemOpensPicksAndSelectsTheFirstItemForAnInvalidValue()
        {
            var choice = ProfileManager.Instance.GetModule<MUi>().IconParameters.Button;
            // An unknown id forces the drop-down to fall back to its first item when it opens, and
            // the last line puts the default back.
            choice.CurrentChoice = Guid.NewGuid();
            Open("dropdown");
            Assert.Equal(new Guid("9acbe776-5df2-4fd8-9c8c-b9eb45d21a87"), choice.CurrentChoice);
            Assert.True(Drawn("Standard button [DEFAULT]") && !Drawn("Lined button"));

            // Clicking the current item's label opens the list, and picking an item closes it and
            // stores that item's id.
            Run("click Standard button [DEFAULT]");
            Assert.True(Drawn("Lined button") && Drawn("Square knob"));
            Run("click Lined button");
            Assert.True(Drawn("Lined button") && !Drawn("Square knob"));
            Assert.Equal(new Guid("b0f4df69-c987-4549-b5f0-5cde351d4004"), choice.CurrentChoice);
            choice.CurrentChoice = choice.DefaultChoice;
        }

        [Fact]
        public void IconButtons_ShowTheBoundKeyAndAnswerLeftAndRightClicksAndTheKey()
        {
            var output = Capture();
            Open("iconbuttons");
            Assert.True(Drawn("F"));
            // The bound key acts as a left click; RemoveEmptyEntries drops the empty piece after
            // the final newline.
            Run("click F", "rclick F", "key F");
            Assert.Equal(new[] { "> Fire LeftClick", "> Fire RightClick", "> Fire LeftClick" }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
            // The same colour gives a different background texture for each value of the flag.
            Assert.NotSame(UiDefStaticHelp.GetBackgroundStyle(UiBackground.Cyan, true).normal.background, UiDefStaticHelp.GetBackgroundStyle(UiBackground.Cyan, false).normal.background);
        }

        [Fact]
        public void Layouts_EditRowsFixErrorsToggleAnEnumAndAnswerButtonsAndKeys()
        {
            var output = Capture();
            Open("layouts");
            var row = StandIn.Find("Speed").Rect.height;
            Run("fontsize 24");
            Assert.True(StandIn.Find("Speed").Rect.height > row);
            Run("fontsize 14");
            // Clicking the field showing 12 and typing 5 appends to it, which gives 125.
            Run("click 12", "type 5");
            Assert.Equal(125f, Program.Speed);
            // Arming with no ammo raises an error, and Fix! clears it by disarming.
            Press(0, kind: "toggle");
            Assert.True(Drawn("Armed with no ammo"));
            Run("click Fix!");
            Assert.True(Drawn("No errors found!") && !Program.Armed);
            Run("click Date");
            Assert.Equal(SortMethod.Date, Program.Sort);
            Run("key L", "click Good");
            Assert.Contains("> launch", output.ToString());
            Assert.Contains("> good", output.ToString());
            Assert.Contains("\n#song[1-75]", MusicHashTagHelp.HashTagFieldDescription);
            Assert.Contains(Get.PermanentPaths.PlayerSoundDir().ToString(), MusicHashTagHelp.HashTagFieldDescription);
        }

        [Fact]
        public void EnumSlider_IsNotDirtyWhenItsValueIsNotItsIndex()
        {
            Open("layouts");
            // Clears the flag and then draws one frame, so an enum slider whose values differ from
            // their indices must not mark anything dirty just by being drawn.
            GUISliders.ValuesDirty = false;
            Run("frames 1");
            Assert.False(GUISliders.ValuesDirty);
            Assert.True(Drawn("Constant"));
        }

        [Fact]
        public void Hud_EdgeScrollMovesTheCameraAndTheWarningIsDrawnAtItsPosition()
        {
            Assert.True(Program.Screens["edgescroll"](null, GuiActivateType.Standard));
            // The pointer two pixels from the left edge scrolls the camera for 3 frames, and the
            // label is then drawn at a fixed rectangle; the two tooltipped controls must have
            // one's width equal to the other's height.
            Run("move 2 540", "frames 3");
            Assert.Equal(new Rect(840, 513, 240, 54), StandIn.Find("Camera").Rect);
            Assert.StartsWith("Camera -", StandIn.Find("Camera").Text);
            Assert.True(Drawn("Enemy"));
            Assert.Equal(StandIn.Drawn.Single(d => d.Tooltip == "ll").Rect.width, StandIn.Drawn.Single(d => d.Tooltip == "bb").Rect.height);
        }

        [Fact]
        public void UguiHelpers_ColourTheirImageAndTextFromTheThemeAndTheCloudMakesItsButtons()
        {
            var image = new GameObject("image").AddComponent<Image>();
            image.gameObject.AddComponent<UIManagerImage>().colorType = UIManagerImage.ColorType.NEGATIVE;
            var text = new GameObject("text").AddComponent<Text>();
            text.color = Color.black;
            // UIManagerText recolours its text as soon as it is added, while the image takes its
            // NEGATIVE colour only on the next frame.
            text.gameObject.AddComponent<UIManagerText>();
            Assert.Equal(Color.white, text.color);
            StandIn.Frame();
            Assert.Equal(Color.red, image.color);

            // Gives the loaded prefab a Button, a RectTransform and a Text child, which is where
            // the assertion reads each label from.
            var prefab = UnityEngine.Resources.Load<GameObject>("Button");
            prefab.AddComponent<Button>();
            prefab.AddComponent<RectTransform>();
            new GameObject("Text").transform.SetParent(prefab.transform);
            prefab.transform.Find("Text").gameObject.AddComponent<Text>();
            var canvas = new GameObject("Canvas").AddComponent<Canvas>();
            // One entry with one nested element produces two buttons, both direct children of the
            // canvas, in that order.
            new ButtonCloud { EntryElements = { new Element { Text = "Build", OtherElements = { new Element { Text = "Wall" } } } } }.Construct(canvas);
            Assert.Equal(new[] { "Build", "Wall" }, canvas.transform.Cast<Transform>().Select(t => t.Find("Text").GetComponent<Text>().text));
        }

        [Fact]
        public void IconMakers_AllFoundFillFromTheColoursFallBackToTheDefaultAndSaveOneImageEach()
        {
            // Finds every type marked with MakerAttribute by reflection, and the drop-down must
            // offer one item for each.
            var makers = typeof(Creator).Assembly.GetTypes().Count(t => t.GetCustomAttribute<MakerAttribute>() != null);
            Assert.Equal(makers, Creator.GetDropDownOfOptions(Guid.Empty).ItemCount);

            var parameters = ProfileManager.Instance.GetModule<MUi>().IconParameters;
            var creator = new Creator(parameters);
            var square = new TexPair();
            // The bar-contents maker fills with FillColor, so an inner pixel must match it exactly
            // once it is converted to Color32.
            creator.Make(square, parameters.Sliders_BarContents);
            Assert.Equal(new Color32(parameters.FillColor.R, parameters.FillColor.G, parameters.FillColor.B, parameters.FillColor.A), (Color32)square.Normal.GetPixel(4, 4));
            var unknown = new TexPair();
            // An unknown choice falls back to the default maker, which hands back the very same
            // texture object.
            creator.Make(unknown, new ImChoice("x", "y", parameters.Sliders_BarContents.DefaultChoice.ToString()) { CurrentChoice = Guid.NewGuid() });
            Assert.Same(square.Normal, unknown.Normal);

            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "SeltaVelIcons" + Guid.NewGuid())).FullName;
            var saves = 0;
            // The flag is set only around MakeBitmaps; every callback writes one file, and 0x89 is
            // the first byte of the PNG signature.
            Get.IsUnitTesting = true;
            Creator.MakeBitmaps((d, name) =>
            {
                saves++;
                File.WriteAllBytes(Path.Combine(folder, name + ".png"), d.GetTexture2d().EncodeToPNG());
            });
            Get.IsUnitTesting = false;
            Assert.Equal(saves, Directory.GetFiles(folder, "*.png").Length);
            Assert.Equal(0x89, File.ReadAllBytes(Directory.GetFiles(folder)[0])[0]);
        }

        [Fact]
        public void VerticalLine_RunsTheHeightOfANonSquareIcon()
        {
            // A 4 × 8 icon: the line in column 1 must be red in all 8 rows, so it runs the height
            // rather than the width.
            var designer = new IconDesigner(4, 8);
            designer.VerticalLine(1, new Rgba(255, 0, 0, 255));
            var texture = designer.GetTexture2d();
            Assert.All(Enumerable.Range(0, 8), y => Assert.Equal(Color.red, texture.GetPixel(1, y)));
        }
    }
}
