/*
 * Shows the current tip of the day in its own console style. The tooltip text comes from the
 * "UI_Consoles_TOTD" localisation file. Before each layout, Draw reassigns the display string from
 * TipsOfTheDayCollection.CurrentTip. Typed input that matches its keys is accepted with an empty
 * outcome and no effect.
 */
using System.Collections.Generic;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Special.Tips;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Simple
{
    public class TipOfTheDayDisplay : NoSubjectAbstract
    {
        public static ILocFile _locFile;

        public StylePlus Style;

        static TipOfTheDayDisplay()
        {
            // The static constructor runs before the first instance is created, so _locFile is
            // already loaded when the instance constructor's base call reads the tooltip text.
            _locFile = Loc.GetFile("UI_Consoles_TOTD");
        }

        public TipOfTheDayDisplay() : base(M.m(TipsOfTheDayCollection.CurrentTip), M.m(new ToolTip(_locFile.Get("Tip_Tip_Tip", "A gameplay tip. This will change every few seconds."), 200)))
        {
            Style = ConsoleStyles.Instance.Styles.Display.TipOfTheDay;
        }

        public override string GetKeyString(string key)
        {
            return key;
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply,
            ref string outcome)
        {
            outcome = "";

            return true;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            // The display string is reassigned on every draw, just before layout, so the text
            // follows CurrentTip as it is at draw time.
            DisplayString = M.m(TipsOfTheDayCollection.CurrentTip);
            Style.BackgroundTint = Color.Get();
            Style.TextTintOnceOff = TextColor.Get();

            Style.Layout(GetDisplayString(), ToolTipCode, GetOptions());

            if (GUI.tooltip == ToolTipCode)
            {
                TipDisplayer.Instance.SetTip(GetToolTip);
            }
        }
    }
}
