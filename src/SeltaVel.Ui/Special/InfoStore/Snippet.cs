/*
 * Timed message that holds its text and a countdown of the given duration, which either Update
 * overload restarts.
 */
using SeltaVel.Core.Enumerations;
using SeltaVel.Core.Help;
using SeltaVel.Core.Timing;
using SeltaVel.Core.Types;
using SeltaVel.Core.Widgets;

namespace SeltaVel.Ui.Special.InfoStore;

public class Snippet
{
	private readonly float _duration;

	/// <summary>
	/// Equals the seconds left, clamped to 0 to 1, so the message stays opaque until its last
	/// second: 0.4 seconds left gives 0.4.
	/// </summary>
	public float Alpha => Interp.TwoPointsClamped(1f, 0f, 1f, 0f, Until.TimeUntil);

	public RealTimeUntil Until = new RealTimeUntil();

	public string TheText { get; private set; }

	public Snippet(float duration, string theText)
	{
		_duration = duration;
		Until.Now(_duration);
		TheText = theText;
	}

	public void Update()
	{
		Until.Now(_duration);
	}

	public void Update(string theText)
	{
		Until.Now(_duration);
		TheText = theText;
	}
}
