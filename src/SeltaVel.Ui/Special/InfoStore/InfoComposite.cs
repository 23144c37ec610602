/*
 * UI composite drawn in white at an adjustable alpha, ignoring the colour options, so InfoStore
 * can fade each line by setting Alpha first.
 */
using SeltaVel.Core;
using SeltaVel.Ui.HudSystem;
using UnityEngine;

namespace SeltaVel.Ui.Special.InfoStore;

public class InfoComposite : UiComposite<string>
{
	public float Alpha { get; set; } = 1f;


	public InfoComposite(string toolTipIdToUse, IToolTip theTip, IUiSinglePrimary<string> primaryElement)
		: base(toolTipIdToUse, theTip, primaryElement)
	{
	}

	public override Color GetColor(ColorChangeOptions options)
	{
		return new Color(1f, 1f, 1f, Alpha);
	}
}
