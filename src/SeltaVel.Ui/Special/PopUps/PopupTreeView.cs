/*
 * Lets the user pick from an ITreeSelectorGuiElement inside a fixed 420 by 500 window. A tree-view
 * segment shows the tree, and Select and Cancel buttons call Accept or Cancel on the PopTreeView.
 * Select only accepts when the tree has a selection.
 */
using SeltaVel.Core.UiSounds;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Special.PopUps.Internal;
using SeltaVel.Ui.Tips;
using SeltaVel.Ui.TreeSelection;
using System;

namespace SeltaVel.Ui.Special.PopUps
{
	public class PopupTreeView : AbstractPopup<PopTreeView>
	{
		public static ILocFile _locFile = Loc.GetFile("UI_Popups_TreeView");

		/// <summary>
		/// The auto-property initialiser sets this once; nothing here changes it afterwards.
		/// </summary>
		public override bool DisplayCloseButton { get; } = true;

		public PopupTreeView(string title, ITreeSelectorGuiElement tree, Action<string, bool> stringAction)
			: base(title, new PopTreeView(tree, stringAction))
		{
		}

		protected override int Width => 420;

		protected override int Height => 500;

		protected override void AddContentToWindow(ConsoleWindow window)
		{
			// The segment is built with window.Screen and the PopTreeView's tree, then added to
			// the screen.
			ScreenSegmentTreeViewPopUp screenSegmentTreeViewPopUp = window.Screen.AddSegment(new ScreenSegmentTreeViewPopUp(window.Screen, _focus.Tree));
			screenSegmentTreeViewPopUp.SpaceAbove = 20f;
			screenSegmentTreeViewPopUp.SpaceBelow = 20f;
			window.Screen.CreateSpace(0);
			ScreenSegmentTable screenSegmentTable = window.Screen.CreateTableSegment(2, 1);
			screenSegmentTable.SqueezeTable = false;
			screenSegmentTable.SpaceAbove = 20f;
			screenSegmentTable.SpaceBelow = 20f;
			SubjectiveButton<PopTreeView> subjectiveButton = screenSegmentTable.AddInterpretter(new SubjectiveButton<PopTreeView>(_focus, M.m<PopTreeView>(_locFile.Get("Button_Select", "Select")), M.m<PopTreeView>(new ToolTip(_locFile.Get("Button_Select_Tip", "Accept"))), null, delegate(PopTreeView I)
			{
				// The click handler does its own selection check: with nothing selected it plays
				// the failure sound and does not call Accept.
				if (I.Tree.HasSelection)
				{
					I.Accept();
				}
				else
				{
					GUISoundManager.GetSingleton().PlayFailure();
				}
			}));
			// Fades the Select button while nothing is selected; the check above still guards the
			// click itself.
			subjectiveButton.FadeOut = M.m(delegate(PopTreeView I)
			{
				return !I.Tree.HasSelection;
			});
			screenSegmentTable.AddInterpretter(SubjectiveButton<PopTreeView>.Quick(_focus, _locFile.Get("Button_Cancel", "Cancel"), new ToolTip(_locFile.Get("Button_Cancel_Tip", "Cancel")), delegate(PopTreeView I)
			{
				I.Cancel();
			}));
		}
	}
}
