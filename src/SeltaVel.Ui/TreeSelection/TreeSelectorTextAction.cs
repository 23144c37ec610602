/*
 * A tree-selector action that shows a create button. A click switches it to a text field with
 * cancel and submit buttons, and submitting raises Submit with the cleaned text and returns to
 * button mode. It draws nothing inline.
 */
using System;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Help;
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Resources;
using UnityEngine;



namespace SeltaVel.Ui.TreeSelection
{
    public class TreeSelectorTextAction<TData, TDataSource> : ITreeSelectorAction<TData, TDataSource> where TData : class
    {
        /// <summary>
        /// The empty default handler means Submit can be raised without a null check.
        /// </summary>
        public event EventHandler<SubmitEventArgs> Submit = (s, e) => { };

        public string Label { get; set; }
        public GUIStyle CreateStyle { get; set; }
        public GUIStyle CancelStyle { get; set; }
        public GUIStyle SubmitStyle { get; set; }
        public Func<TData, bool> ShowCondition { get; set; }
        private string _text;
        private bool _textMode;

        public void OnGui(TData data)
        {
            // With no ShowCondition the action is always drawn.
            if (ShowCondition != null && !ShowCondition(data))
                return;
            if (!_textMode)
                OnGuiButtonMode();
            else
                OnGuiTextMode();
        }

        private void OnGuiButtonMode()
        {
            if (GUILayout.Button("", CreateStyle))
            {
                GUISoundManager.GetSingleton().PlayBeep();
                _textMode = true;
                _text = "";
            }
        }

        private void OnGuiTextMode()
        {
            GUILayout.BeginHorizontal();

            _text = GUILayout.TextField(_text, GUILayout.Height(30), GUILayout.MaxHeight(30));

            // The text is cleaned on every GUI pass, so the field shows the cleaned text as the
            // user types.
            _text = Strings.CleanString(_text);


            if (GUILayout.Button("", CancelStyle))
            {
                GUISoundManager.GetSingleton().PlayBeep();
                _textMode = false;
                _text = "";
            }

            // The submit button stays hidden until the cleaned text is non-empty.
            if (!string.IsNullOrEmpty(_text))
            {
                if (GUILayout.Button("", SubmitStyle))
                {
                    GUISoundManager.GetSingleton().PlayBeep();
                    Submit(this, new SubmitEventArgs(_text));
                    _textMode = false;
                    _text = "";
                }
            }



            GUILayout.EndHorizontal();


            GUILayout.Space(3);
        }

        public void OnInlineGui(TData data, TDataSource source)
        {

        }

        /// <summary>
        /// Raises Submit directly with the given text. It skips cleaning and leaves the button or
        /// text mode unchanged.
        /// </summary>
        public void SimulateCall(string folderName)
        {
           Submit(this, new SubmitEventArgs(folderName));
        }

        public class SubmitEventArgs : EventArgs
        {
            public SubmitEventArgs(string text)
            {
                Text = text;
            }

            public string Text { get; private set; }
        }
    }
}
