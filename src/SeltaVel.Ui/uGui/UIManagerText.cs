/*
 * Applies the shared theme from a UIManager to a uGUI Text: colorType picks which theme color is
 * used, keepAlphaValue keeps the text's own alpha, useCustomColor skips coloring, and the theme
 * font, when set, replaces the text's font. Awake finds the manager and the Text if they are
 * unassigned and applies the theme once; afterwards LateUpdate reapplies it every frame only while
 * the manager's enableDynamicUpdate is on.
 */
using UnityEngine;
using SeltaVel.Ui.Resources;
using UnityEngine.UI;

namespace SeltaVel.Ui.uGui
{
	[ExecuteInEditMode]
    public class UIManagerText : MonoBehaviour
    {
		[Header("RESOURCES")]
		public UIManager UIManagerAsset;

		public Text textObject;

        [Header("SETTINGS")]
        public bool keepAlphaValue = false;
        public bool useCustomColor = false;

        public enum ColorType
        {
            PRIMARY,
            SECONDARY,
            PRIMARY_REVERSED,
            NEGATIVE,
            BACKGROUND
        }

        public ColorType colorType;

        void OnEnable()
        {
        	// Looks up the manager only while none is assigned, so once Awake's call finds it,
        	// Unity's later OnEnable call and each re-enable leave it untouched.
        	if (UIManagerAsset == null)
            {
                try
                {
                    UIManagerAsset = SeltaVel.Ui.Resources.R_Ui.SO_uGUIManager.Get();
                }
                catch
                {
                    Debug.Log("No UI Manager found. Assign it manually, otherwise it won't work properly.");
                }
            }
        }

        void Awake()
        {
			OnEnable();
			if (textObject == null) textObject = gameObject.GetComponent<Text>();
			// The flag still holds its default false during Awake, so this branch always runs: the
			// component is enabled, which LateUpdate needs, and the theme is applied once.
			if (!dynamicUpdateEnabled)
			{
				this.enabled = true;
				UpdateText();
			}
        }

		/// <summary>
		/// Copied from the manager each LateUpdate; with no manager it keeps its last value but
		/// nothing is updated.
		/// </summary>
		bool dynamicUpdateEnabled;

        void LateUpdate()
        {
			if (UIManagerAsset != null)
			{
				if (UIManagerAsset.enableDynamicUpdate) dynamicUpdateEnabled = true;
				else dynamicUpdateEnabled = false;

				if (dynamicUpdateEnabled) UpdateText();
			}
        }

        void UpdateText()
        {
            // A null manager or Text makes a member access throw; the exception is swallowed and
            // the text is left unchanged.
            try
            {
                if (!useCustomColor)
                {

                    if (!keepAlphaValue)
                    {
                        if (colorType == ColorType.PRIMARY)
                            textObject.color = UIManagerAsset.primaryColor;
                        else if (colorType == ColorType.SECONDARY)
							textObject.color = UIManagerAsset.secondaryColor;
                        else if (colorType == ColorType.PRIMARY_REVERSED)
							textObject.color = UIManagerAsset.primaryReversed;
                        else if (colorType == ColorType.NEGATIVE)
							textObject.color = UIManagerAsset.negativeColor;
                        else if (colorType == ColorType.BACKGROUND)
							textObject.color = UIManagerAsset.backgroundColor;
                    }
                    else
                    {
                        if (colorType == ColorType.PRIMARY)
							textObject.color = new Color(UIManagerAsset.primaryColor.r, UIManagerAsset.primaryColor.g, UIManagerAsset.primaryColor.b, textObject.color.a);
                        else if (colorType == ColorType.SECONDARY)
							textObject.color = new Color(UIManagerAsset.secondaryColor.r, UIManagerAsset.secondaryColor.g, UIManagerAsset.secondaryColor.b, textObject.color.a);
                        else if (colorType == ColorType.PRIMARY_REVERSED)
							textObject.color = new Color(UIManagerAsset.primaryReversed.r, UIManagerAsset.primaryReversed.g, UIManagerAsset.primaryReversed.b, textObject.color.a);
                        else if (colorType == ColorType.NEGATIVE)
							textObject.color = new Color(UIManagerAsset.negativeColor.r, UIManagerAsset.negativeColor.g, UIManagerAsset.negativeColor.b, textObject.color.a);
                        else if (colorType == ColorType.BACKGROUND)
							textObject.color = new Color(UIManagerAsset.backgroundColor.r, UIManagerAsset.backgroundColor.g, UIManagerAsset.backgroundColor.b, textObject.color.a);
                    }
                }

				// The font step runs even when useCustomColor is set, but is skipped if coloring
				// threw first.
				if (UIManagerAsset.UiFont != null) {
					textObject.font = UIManagerAsset.UiFont;
				}
			}
            catch 
            {
            }
        }
    }
}
