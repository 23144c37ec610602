/*
 * Holds the shared static state the tutorial code reads: refused operations, highlighted codes and
 * objects, and screen rectangles to highlight. Operation does not override equality, so a refusal
 * matches by reference and applies only to that same instance, such as s_hudDisplayToggle.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SeltaVel.Ftd.LearningMaterial.LearningHelp
{
	/// <summary>An operation a tutorial may refuse.</summary>
	public class Operation
	{
		public static readonly Operation s_hudDisplayToggle = new Operation("hudDisplayToggle");

		public readonly string Name;

		public Operation(string name)
		{
			Name = name;
		}
	}

	/// <summary>What the running tutorial allows and highlights. Outside a tutorial nothing is refused or highlighted.</summary>
	public static class TutorialSettings
	{
		public static readonly Availability AvailabilityOf = new Availability();
		public static readonly Checks CheckThis = new Checks();
		public static readonly Highlights Highlight = new Highlights();

		public class Availability
		{
			public readonly HashSet<Operation> Refused = new HashSet<Operation>();

			/// <summary>
			/// Allows an operation unless that instance is in Refused, so an empty set allows
			/// everything.
			/// </summary>
			public bool This(Operation operation) => !Refused.Contains(operation);
		}

		public class Checks
		{
			public readonly HashSet<string> Highlighted = new HashSet<string>();

			public readonly HashSet<object> HighlightedObjects = new HashSet<object>();

			public bool ThisObject_NotByReference(string code) => code != null && Highlighted.Contains(code);

			/// <summary>
			/// Uses the object's own equality where it defines one, and reference identity
			/// otherwise; null is never highlighted.
			/// </summary>
			public bool ThisObject(object o) => o != null && HighlightedObjects.Contains(o);
		}

		public class Highlights
		{
			public readonly List<Rect> Rects = new List<Rect>();

			public void ThisRect(Rect rect) => Rects.Add(rect);
		}
	}
}
