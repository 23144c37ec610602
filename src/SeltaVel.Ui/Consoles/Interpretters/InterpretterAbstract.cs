using System;
using System.Collections.Generic;
using System.Linq;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;
using UnityEngine.UI;

namespace SeltaVel.Ui.Consoles.Interpretters
{
    /// <summary>
    /// Base for console entries that both draw with IMGUI and answer typed commands through their
    /// keys.
    /// </summary>
    public abstract class InterpretterAbstract : IInterpretter
    {
        public string ExtraUniqueness { get; set; } = "";


        public bool? WrapText { get; set; }

        public ISizing PrescribedWidth { get; set; }

        public ISizing PrescribedHeight { get; set; }

        public ISizing PrescribedMinWidth { get; set; }

        public ISizing PrescribedMinHeight { get; set; }

        public TextAnchor? Justify { get; set; }

        protected string NameToFocusOn = "";

        bool _applyFocus = false;

        Func<bool> _fnConditionalDisplay;

        private GUILayoutOption[] _options = new GUILayoutOption[0];

        #region constructor
        protected InterpretterAbstract(params string[] keys)
        {
            // A fresh GUID per instance is passed as the tooltip text, so GUI.tooltip equal to it
            // means this entry is hovered.
            ToolTipCode = Guid.NewGuid().ToString();
            Keys = new List<string>();
            // Null keys leave Keys empty, which makes the entry non-interprettable. Keys are
            // stored lower-case.
            if (keys != null)
            {
                foreach (string key in keys) {
					Keys.Add(key.ToLowerInvariant()); 
				}
            }
        }
        #endregion
        #region IInterpretter

        public GUILayoutOption[] GetOptions()
        {
            // The array is reused while the number of options stays the same, so no allocation is
            // made each frame. Pixel sizes are re-read on every call, and callers get the same
            // shared array back each time.
            int optionCount = ((PrescribedWidth != null) ? 1 : 0) + ((PrescribedHeight != null) ? 1 : 0) + ((PrescribedMinWidth != null) ? 1 : 0) + ((PrescribedMinHeight != null) ? 1 : 0);
            if (_options.Length != optionCount)
            {
                _options = new GUILayoutOption[optionCount];
            }

            // Options are filled in this order: width, height, min width, min height.
            var optionIndex = 0;
            if (PrescribedWidth != null) {
				_options[optionIndex++] = GUILayout.Width(PrescribedWidth.Pixels); 
			}
            if (PrescribedHeight != null)
			{
				_options[optionIndex++] = GUILayout.Height(PrescribedHeight.Pixels); 
			}
            if (PrescribedMinWidth != null) {
				_options[optionIndex++] = GUILayout.MinWidth(PrescribedMinWidth.Pixels); 
			}
            if (PrescribedMinHeight != null)
			{
				_options[optionIndex++] = GUILayout.MinHeight(PrescribedMinHeight.Pixels); 
			}
            return _options;
        }

        public GUILayoutOption[] GetHeightOptionsOnly()
        {
            // Builds a new array on each call and holds only height constraints.
            var heightOptions = new List<GUILayoutOption>();
            if (PrescribedHeight != null)
            {
                heightOptions.Add(GUILayout.Height(PrescribedHeight.Pixels));
            }

            if (PrescribedMinHeight != null)
            {
                heightOptions.Add(GUILayout.MinHeight(PrescribedMinHeight.Pixels));
            }

            return heightOptions.ToArray();
        }


        public bool Interprettable => Keys.Count > 0;

        /// <summary>
        /// Needs at least one key; with none, Keys[0] throws.
        /// </summary>
        public string PrimaryKey => Keys[0];

        protected List<string> Keys { get; private set;}

        public string ToolTipCode { get; set; }
        #endregion

        #region IConsoleEntry


        public IInterpretter SetConditionalDisplayFunction(Func<bool> fn)
        {
            _fnConditionalDisplay = fn;
            return this;
        }

        /// <summary>
        /// Displays unless a condition function is set and returns false.
        /// </summary>
        public virtual bool ShouldIDisplay()
        {
            if(_fnConditionalDisplay != null)
            {
                return _fnConditionalDisplay();
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Replaces the pseudo-XML with psuedo-XML
        /// << is replaced with <color=cyan><i>
        /// >> is replaced with </i></color>
        /// <! is replaced with <color=red><i>
        /// !> is replaced with </i></color>
        /// <~ is replaced with <b>
        /// ~> is replaced with </b>
        /// </summary>
        /// <returns>A string formated to display</returns>
        public string GetDisplayString()
        {

            // A null display string is passed back unchanged.
            var displayString = FormDisplayString();
            if (displayString == null)
                return null;
            // Replacements run in this order, so in overlapping text such as "!>>" the ">>" is
            // consumed first.
            displayString = displayString.Replace("<<", "<color=cyan><i>");
            displayString = displayString.Replace(">>", "</i></color>");
            displayString = displayString.Replace("<!", "<color=red><i>");
            displayString = displayString.Replace("!>", "</i></color>");
            displayString = displayString.Replace("<~", "<b>");
            displayString = displayString.Replace("~>", "</b>");
            return displayString;
        }

        /// <summary>
        /// Returns the drawable strings for all the keys
        /// aka the key plus its associated parameters.
        /// </summary>
        /// <returns>A list of strings</returns>
        public List<string> GetKeyStrings()
        {
            var keyStrings = new List<string>();
            foreach (string key in Keys)
            {
                // One entry per key, in key order.
                keyStrings.Add(GetKeyString(key));
            }
            return keyStrings;
        }

        /// <summary>
        /// A global method that calls processing of all the keys.
        /// </summary>
        /// <param name="input">The input string</param>
        /// <param name="apply">whether we should action the command</param>
        /// <param name="outcome">A string outcome</param>
        /// <returns>True if the input has been interpretted</returns>
        public bool ProcessInput(string input, bool apply, ref string outcome)
        {
            foreach (string key in Keys)
            {
                // The first key that accepts the input wins, and later keys are not tried.
                if (ProcessAParticularKey(key, input, apply, ref outcome))
                {
                    return true;
                }
            }
            return false;
        }

        protected virtual bool ProcessAParticularKey(string key, string input, bool apply, ref string outcome)
        {
            // Splits on spaces only and drops empty words, so "music   0.5" gives ["music",
            // "0.5"]. Input must not be null.
            var words = (from t in input.Split(' ')
                        where t.Length > 0
                        select t).ToList();
            if (words.Count > 0)
            {
                // Only the first word is matched against the key, and it is removed before the
                // rest is handed on.
                if (string.Equals(words[0], key, StringComparison.CurrentCultureIgnoreCase))
                {
                    words.RemoveAt(0);
                    if (ProcessInputOnceKeyFound(words, apply, ref outcome))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion


        #region Abstract

        /// <summary>
        /// Determines the string that should be displayed
        /// Use and if possible, build with << and >>
        /// as (partial) replacements for color=cyan and /color
        /// Use <! and !> for color=red
        /// </summary>
        /// <returns>The string</returns>
        protected abstract string FormDisplayString();

        /// <summary>
        /// Draws your entries display string.
        /// You may wish to override this to add more bells
        /// and whistles.
        /// </summary>
        /// <param name="styles">The active styles</param>
        public virtual void Draw(SO_BuiltUi styles)
        {
            
            // Passing ToolTipCode here is what lets the hover check below recognise this entry.
            styles.Display.DisplayText.Layout(GetDisplayString(), ToolTipCode);
            if (GUI.tooltip == ToolTipCode)
            {
                SeltaVel.Ui.Tips.TipDisplayer.Instance.SetTip(GetToolTip);
            }
        }


        /// <summary>
        /// This class describes the parameters as a string
        /// For example, if this was a toggle, it might be
        /// return key + " <on off>"
        /// or for eg a 3 digit colour picker
        /// return key + " <0-255> <0-255> <0-255>"
        /// </summary>
        /// <param name="key"></param>
        /// <returns>A settings string</returns>
        public abstract string GetKeyString (string key);

        /// <summary>
        /// Interpretter checks for the paramaters associated
        /// with its content, and acts accordingly.
        /// </summary>
        /// <param name="wordsInInputExcludingKey">The key is removed from the input list</param>
        /// <param name="apply">Whether the command should be applied</param>
        /// <param name="outcome">An action level outcome that can be displayed</param>
        /// <returns></returns>
        protected abstract bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome);
        #endregion

        #region Pessimistic calculation to display nice margins
        public abstract IToolTip GetToolTip { get; }

        public virtual Vector2 EstimateRectRequired()
        {
            // Default estimate; subclasses with real sizes override it.
            return new Vector2(100f, 30f);
        }
        #endregion


        #region Simple focusing methods
        /// <summary>
        /// A focus request lasts one draw: PreFocus names the next control and PostFocus focuses
        /// it.
        /// </summary>
        public void FocusUs(string nameToFocusOn)
        {
            NameToFocusOn = nameToFocusOn;
            _applyFocus = true;
        }

        /// <summary>
        /// Call just before drawing the control to be focused. An empty name sets no control name.
        /// </summary>
        protected void PreFocus()
        {
            if (_applyFocus)
            {
                if (NameToFocusOn != "")
                {
                    GUI.SetNextControlName(NameToFocusOn);
                }
            }
        }

        protected void PostFocus()
        {
            if (_applyFocus)
            {
                GUI.FocusControl(NameToFocusOn);
                // Cleared so focus is taken only once after FocusUs, and the user can then move
                // focus away.
                _applyFocus = false;
            }
        }
        #endregion
    }
}
