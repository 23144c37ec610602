/*
 * A placeholder interpretter that lays out an empty element in the console's Display.Empty style.
 * It takes up space but has no key string, text or input handling, and ScreenSegmentTable draws
 * one in place of hidden cells.
 */
namespace SeltaVel.Ui.Consoles.Interpretters
{
    using System.Collections.Generic;
    using SeltaVel.Core;
    using SeltaVel.Ui.Consoles.Styles;
    using SeltaVel.Ui.Tips;

    public class Empty : InterpretterAbstract
    {
        private readonly StylePlus _emptyStyle;

        public Empty()
        {
            // The style is read from ConsoleStyles.Instance here, so that singleton must be ready
            // whenever an Empty is constructed.
            _emptyStyle = ConsoleStyles.Instance.Styles.Display.Empty;
        }

        public override string GetKeyString(string key)
        {
            return "";
        }

        protected override string FormDisplayString()
        {
            return "";
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            return false;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            _emptyStyle.Layout("", "", GetOptions());
        }

        public override IToolTip GetToolTip => new ToolTip("", 200);
    }
}
