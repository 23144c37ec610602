/*
 * A layout filler interpretter. It has no key string, no display text and no input handling, and
 * when drawn it inserts either a fixed gap or a flexible space into the current GUILayout group.
 */
namespace SeltaVel.Ui.Consoles.Interpretters
{
    using System.Collections.Generic;
    using SeltaVel.Core;
    using SeltaVel.Ui.Consoles.Styles;
    using SeltaVel.Ui.Tips;
    using UnityEngine;

    public class Blank : InterpretterAbstract
    {
        private readonly float _spacing;

        public Blank(float spacing = 0) : base()
        {
            _spacing = spacing;
        }

        public override string GetKeyString(string key)
        {
            return "";
        }

        protected override string FormDisplayString()
        {
            return "";
        }

        /// <summary>
        /// Always returns false and leaves outcome unchanged, whatever the words are.
        /// </summary>
        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            return false;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            // A _spacing above zero lays out a gap of that many pixels. Zero or a negative value
            // falls back to a flexible space, which takes up the leftover room in the enclosing
            // group.
            if (_spacing > 0)
            {
                GUILayout.Space(_spacing);
            }
            else
            {
                GUILayout.FlexibleSpace();
            }
        }

        public override IToolTip GetToolTip => new ToolTip("", 200);
    }
}
