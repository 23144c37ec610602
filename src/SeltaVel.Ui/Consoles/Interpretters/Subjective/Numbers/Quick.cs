/*
 * Builds console UI widgets (sliders, toggles, text inputs, read-only displays and two-nub bars),
 * each bound to one property of an object. The property is chosen by the name that `fn(obj)`
 * returns, and its label, range and description come from the attribute metadata that
 * `ProtoSync.Gather` collects for the object's type. Most factories follow the same path: gather
 * the attribute set, take the first attribute whose `Property.Name` matches, and wrap the live
 * property as a `Var` through `GetVar`. The widget then reads and writes the value through getter
 * and setter lambdas. The attribute's `Name` usually serves as a format string with the current
 * value as `{0}`. The description becomes a tooltip of width 200. The shared localisation file,
 * loaded in the static constructor, formats the "change from/to" strings.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using SeltaVel.Core.Help;
using SeltaVel.Core.Serialisation.Parameters.Prototypes;
using SeltaVel.Core.Widgets;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Texts;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers
{
	public static class Quick
	{
		
		/// <summary>
		/// Runs before the first access to `Quick`, so `_locFile` is set before any
		/// change-description lambda can call `Format` on it.
		/// </summary>
		static Quick()
		{
			Quick._locFile = Loc.GetFile("UI_Consoles_Quick");
		}
		
		/// <summary>
		/// Presents a property stored as a fraction as a percentage. Min, max, increment and the
		/// current value are all multiplied by 100, and the setter divides by 100. For example, a
		/// 0–1 range with increment 0.05 becomes 0–100 in steps of 5; a stored 0.25 reads as 25,
		/// and dragging to 40 writes 0.4.
		/// </summary>
		[SuppressMessage("ReSharper", "PossibleInvalidOperationException")]
		public static SubjectiveFloatClampedWithBar<Var<float>> SliderPercent<T>(T obj, Func<T, string> fn)
		{
			AttribSet attribs = ProtoSync.Gather(typeof(T));
			string propertyName = fn(obj);
			// `fn` must return the name of a property that has an attribute in the gathered set.
			// `FirstOrDefault` yields null when nothing matches, and the following lines then
			// throw a NullReferenceException. If two attributes share the name, only the first is
			// used.
			IAttrib propertyStub = attribs.Attributes.FirstOrDefault((IAttrib t) => t.Property.Name == propertyName);
			// The attribute must implement `ISlider`. Otherwise `slider` is null and the
			// `slider.Min` access below throws while the widget is being built.
			ISlider slider = propertyStub.Attribute as ISlider;
			Var<float> variable = propertyStub.GetVar<float>(obj);
			// `slider.Name` is the format string, so a placeholder such as `{0}` in it receives
			// the scaled value. With a stored value of 0.25, the label gets 25.
			IVS<string, Var<float>> display = M.m<Var<float>>((Var<float> I) => string.Format(slider.Name, I.Us * 100f));
			return new SubjectiveFloatClampedWithBar<Var<float>>(M.m<Var<float>>(slider.Min * 100f), M.m<Var<float>>(slider.Max * 100f), M.m<Var<float>>((Var<float> I) => I.Us * 100f), M.m<Var<float>>(slider.Increment * 100f), variable, display, (Var<float> I, float f) => I.Us = f / 100f, (Var<float> I, float f) => Quick._locFile.Format("Bar_Change", "Change from {0} to {1}", new object[]
			{
				I.Us,
				f
			}), M.m<Var<float>>(new ToolTip(slider.Description, 200f)), Array.Empty<string>());
		}
		
		/// <summary>
		/// Unscaled slider: range, increment and value pass straight from the attribute and the
		/// `Var` to the bar, and the setter writes the bar value back unchanged.
		/// </summary>
		public static SubjectiveFloatClampedWithBar<Var<float>> Slider<T>(T obj, Func<T, string> fn, Func<float, string> displayString = null)
		{
			AttribSet attribs = ProtoSync.Gather(typeof(T));
			string propertyName = fn(obj);
			IAttrib propertyStub = attribs.Attributes.FirstOrDefault((IAttrib t) => t.Property.Name == propertyName);
			ISlider slider = propertyStub.Attribute as ISlider;
			Var<float> variable = propertyStub.GetVar<float>(obj);
			IVS<string, Var<float>> display;
			// A caller-supplied `displayString` controls how the number is rendered inside the
			// label. Without one, the raw float is passed to `string.Format` and uses its default
			// formatting.
			if (displayString != null)
			{
				display = M.m<Var<float>>((Var<float> I) => string.Format(slider.Name, displayString(I.Us)));
			}
			else
			{
				display = M.m<Var<float>>((Var<float> I) => string.Format(slider.Name, I.Us));
			}
			return new SubjectiveFloatClampedWithBar<Var<float>>(M.m<Var<float>>(slider.Min), M.m<Var<float>>(slider.Max), M.m<Var<float>>((Var<float> I) => I.Us), M.m<Var<float>>(slider.Increment), variable, display, (Var<float> I, float f) => I.Us = f, (Var<float> I, float f) => Quick._locFile.Format("Bar_Change2", "Change from {0} to {1}", new object[]
			{
				I.Us,
				f
			}), M.m<Var<float>>(new ToolTip(slider.Description, 200f)), Array.Empty<string>());
		}
		
		/// <summary>
		/// Shared by every change-description lambda in this class. It is public and mutable, so
		/// reassigning it changes the strings for widgets that already exist, because the lambdas
		/// read it each time they run.
		/// </summary>
		public static ILocFile _locFile;
		
		/// <summary>
		/// Same binding as `Slider`, but produces the nub-style widget instead of the bar-style
		/// one.
		/// </summary>
		public static SubjectiveFloatClampedWithNub<Var<float>> SliderNub<T>(T obj, Func<T, string> fn, Func<float, string> displayString = null)
		{
			AttribSet attribs = ProtoSync.Gather(typeof(T));
			string propertyName = fn(obj);
			IAttrib propertyStub = attribs.Attributes.FirstOrDefault((IAttrib t) => t.Property.Name == propertyName);
			ISlider slider = propertyStub.Attribute as ISlider;
			Var<float> variable = propertyStub.GetVar<float>(obj);
			IVS<string, Var<float>> display;
			if (displayString != null)
			{
				display = M.m<Var<float>>((Var<float> I) => string.Format(slider.Name, displayString(I.Us)));
			}
			else
			{
				// The fallback passes the `Var` itself rather than `I.Us`, so the label shows
				// whatever `Var<float>.ToString` returns.
				display = M.m<Var<float>>((Var<float> I) => string.Format(slider.Name, I.ToString()));
			}
			return new SubjectiveFloatClampedWithNub<Var<float>>(M.m<Var<float>>(slider.Min), M.m<Var<float>>(slider.Max), M.m<Var<float>>((Var<float> I) => I.Us), M.m<Var<float>>(slider.Increment), variable, display, (Var<float> I, float f) => I.Us = f, (Var<float> I, float f) => Quick._locFile.Format("Bar_Change3", "Change from {0} to {1}", new object[]
			{
				I.Us,
				f
			}), M.m<Var<float>>(new ToolTip(slider.Description, 200f)), Array.Empty<string>());
		}
		[SuppressMessage("ReSharper", "PossibleNullReferenceException")]
		public static SubjectiveFloatClampedWithNub<Var<int>> SliderNubInt<T>(T obj, Func<T, string> fn, System.Func<int, string> displayString = null)
		{
			string propertyName = fn(obj);
			// The `fn(obj)` name must match an attribute carrying `IIntSlider`. A missing match or
			// another attribute kind leaves a null that throws at the first member access.
			IAttrib propertyStub = ProtoSync.Gather(typeof(T)).Attributes.FirstOrDefault((IAttrib t) => t.Property.Name == propertyName);
			IIntSlider intSlider = propertyStub.Attribute as IIntSlider;
			Var<int> variable = propertyStub.GetVar<int>(obj);
			IVS<string, Var<int>> display;
			if (displayString != null)
			{
				display = M.m<Var<int>>((Var<int> I) => string.Format(intSlider.Name, displayString(I.Us)));
			}
			else
			{
				display = M.m<Var<int>>((Var<int> I) => string.Format(intSlider.Name, I.ToString()));
			}
			return new SubjectiveFloatClampedWithNub<Var<int>>(M.m<Var<int>>(intSlider.Min), M.m<Var<int>>(intSlider.Max), M.m<Var<int>>((Var<int> I) => I.Us), M.m<Var<int>>(intSlider.Increment), variable, display, delegate(Var<int> I, float f)
			{
				// The cast truncates toward zero: a bar value of 3.7 stores 3, and -1.5 stores -1.
				I.Us = (int)f;
			}, (Var<int> I, float f) => Quick._locFile.Format("Bar_Change4", "Change from {0} to {1}", new object[]
			{
				I.Us,
				f
			}), M.m<Var<int>>(new ToolTip(intSlider.Description, 200f)), Array.Empty<string>());
		}
		
		/// <summary>
		/// Bar-style integer slider that accepts either attribute kind. `ISlider` is tested first,
		/// so a float-range attribute wins if the attribute implements both.
		/// </summary>
		[SuppressMessage("ReSharper", "PossibleNullReferenceException")]
		public static SubjectiveFloatClampedWithBar<Var<int>> SliderInt<T>(T obj, Func<T, string> fn, Func<float, string> displayString = null)
		{
			string propertyName = fn(obj);
			IAttrib propertyStub = ProtoSync.Gather(typeof(T)).Attributes.FirstOrDefault((IAttrib t) => t.Property.Name == propertyName);
			ISlider floatSlider = propertyStub.Attribute as ISlider;
			// Float-range attribute on an int property: its float `Min`, `Max` and `Increment`
			// feed the bar directly, while the value is read as int and written back truncated.
			if (floatSlider != null)
			{
				Var<int> variable = propertyStub.GetVar<int>(obj);
				IVS<string, Var<int>> display;
				if (displayString != null)
				{
					display = M.m<Var<int>>((Var<int> I) => string.Format(floatSlider.Name, displayString(I.Us)));
				}
				else
				{
					// `displayString` takes a float, so the int value is widened implicitly before
					// formatting.
					display = M.m<Var<int>>((Var<int> I) => string.Format(floatSlider.Name, I.Us));
				}
				return new SubjectiveFloatClampedWithBar<Var<int>>(M.m<Var<int>>(floatSlider.Min), M.m<Var<int>>(floatSlider.Max), M.m<Var<int>>((Var<int> I) => I.Us), M.m<Var<int>>(floatSlider.Increment), variable, display, delegate(Var<int> I, float f)
				{
					I.Us = (int)f;
				}, (Var<int> I, float f) => Quick._locFile.Format("Bar_Change5", "Change from {0} to {1}", new object[]
				{
					I.Us,
					f
				}), M.m<Var<int>>(new ToolTip(floatSlider.Description, 200f)), Array.Empty<string>());
			}
			// Reached only when the attribute is not an `ISlider`. If it is not an `IIntSlider`
			// either, `intSlider` is null and building the widget throws.
			IIntSlider intSlider = propertyStub.Attribute as IIntSlider;
			Var<int> intVariable = propertyStub.GetVar<int>(obj);
			IVS<string, Var<int>> intDisplay;
			if (displayString != null)
			{
				intDisplay = M.m<Var<int>>((Var<int> I) => string.Format(intSlider.Name, displayString(I.Us)));
			}
			else
			{
				intDisplay = M.m<Var<int>>((Var<int> I) => string.Format(intSlider.Name, I.Us));
			}
			return new SubjectiveFloatClampedWithBar<Var<int>>(M.m<Var<int>>(intSlider.Min), M.m<Var<int>>(intSlider.Max), M.m<Var<int>>((Var<int> I) => I.Us), M.m<Var<int>>(intSlider.Increment), intVariable, intDisplay, delegate(Var<int> I, float f)
			{
				// Truncating cast as in `SliderNubInt`: a bar value of 7.9 stores 7.
				I.Us = (int)f;
			}, (Var<int> I, float f) => Quick._locFile.Format("Bar_Change6", "Change from {0} to {1}", new object[]
			{
				I.Us,
				f
			}), M.m<Var<int>>(new ToolTip(intSlider.Description, 200f)), Array.Empty<string>());
		}
		
		/// <summary>
		/// Like `Slider`, but also passes the attribute's `Middle` as the extra reference value
		/// that the from-middle bar constructor takes.
		/// </summary>
		public static SubjectiveFloatClampedWithBarFromMiddle<Var<float>> SliderFromMiddle<T>(T obj, Func<T, string> fn, Func<float, string> displayString = null)
		{
			AttribSet attribs = ProtoSync.Gather(typeof(T));
			string propertyName = fn(obj);
			IAttrib propertyStub = attribs.Attributes.FirstOrDefault((IAttrib t) => t.Property.Name == propertyName);
			ISlider slider = propertyStub.Attribute as ISlider;
			Var<float> variable = propertyStub.GetVar<float>(obj);
			IVS<string, Var<float>> display;
			if (displayString != null)
			{
				display = M.m<Var<float>>((Var<float> I) => string.Format(slider.Name, displayString(I.Us)));
			}
			else
			{
				display = M.m<Var<float>>((Var<float> I) => string.Format(slider.Name, I.Us));
			}
			return new SubjectiveFloatClampedWithBarFromMiddle<Var<float>>(M.m<Var<float>>(slider.Min), M.m<Var<float>>(slider.Max), M.m<Var<float>>((Var<float> I) => I.Us), M.m<Var<float>>(slider.Increment), M.m<Var<float>>(slider.Middle), variable, display, delegate(Var<float> I, float f)
			{
				I.Us = f;
			}, (Var<float> I, float f) => Quick._locFile.Format("Bar_Change7", "Change from {0} to {1}", new object[]
			{
				I.Us,
				f
			}), M.m<Var<float>>(new ToolTip(slider.Description, 200f)), Array.Empty<string>());
		}
		
		/// <summary>
		/// Binds through an `IV&lt;T&gt;` holder instead of a fixed object. The property name is
		/// resolved once from the first `obj.Get()`. Every later read and write calls `obj.Get()`
		/// again, so the widget follows whatever instance the holder currently returns.
		/// </summary>
		public static SubjectiveFloatClampedWithBarFromMiddle<object> SliderFromMiddleVariableSubject<T>(IV<T> obj, Func<T, string> fn, Func<float, string> displayString = null)
		{
			AttribSet attribs = ProtoSync.Gather(typeof(T));
			string propertyName = fn(obj.Get());
			IAttrib propertyStub = attribs.Attributes.FirstOrDefault((IAttrib t) => t.Property.Name == propertyName);
			ISlider slider = propertyStub.Attribute as ISlider;
			IVS<string, object> display;
			if (displayString != null)
			{
				// Passing `GetVar<float>(...)` to a `Func<float, string>` relies on `Var<float>`
				// converting to float. The `Var` is looked up afresh on each label refresh.
				display = M.m<object>((object I) => string.Format(slider.Name, displayString(propertyStub.GetVar<float>(obj.Get()))));
			}
			else
			{
				display = M.m<object>((object I) => string.Format(slider.Name, propertyStub.GetVar<float>(obj.Get())));
			}
			// The subject is a fresh `object` that none of the lambdas use; all state comes from
			// `obj` through the captured `propertyStub`. Null is passed where the other sliders
			// pass a change description.
			return new SubjectiveFloatClampedWithBarFromMiddle<object>(M.m<object>(slider.Min), M.m<object>(slider.Max), M.m<object>((object I) => propertyStub.GetVar<float>(obj.Get())), M.m<object>(slider.Increment), M.m<object>(slider.Middle), new object(), display, delegate(object I, float f)
			{
				propertyStub.GetVar<float>(obj.Get()).Us = f;
			}, null, M.m<object>(new ToolTip(slider.Description, 200f)), Array.Empty<string>());
		}
		/// <summary>
		/// Edits only the lower end of a `Vector2` property held as a range pair. The current
		/// `Upper` is passed as the middle reference, so the bar is drawn relative to the other end
		/// of the pair.
		/// </summary>
		[SuppressMessage("ReSharper", "PossibleInvalidCastExceptionWithAs")]
		[SuppressMessage("ReSharper", "PossibleNullReferenceException")]
		public static SubjectiveFloatClampedWithBarFromMiddle<VarVector2PairClamp> SliderPairLower<T>(T obj, Func<T, string> fn, string name, string toolTip = null, Func<float, string> displayString = null)
		{
			AttribSet attribs = ProtoSync.Gather(typeof(T));
			string propertyName = fn(obj);
			IAttrib propertyStub = attribs.Attributes.FirstOrDefault((IAttrib t) => t.Property.Name == propertyName);
			ISlider slider = propertyStub.Attribute as ISlider;
			// `GetVar<Vector2>` must return a `VarVector2PairClamp` for this property; any other
			// `Var` type makes the explicit cast throw an InvalidCastException.
			VarVector2PairClamp vVar = (VarVector2PairClamp)propertyStub.GetVar<UnityEngine.Vector2>(obj);
			// A caller tooltip takes precedence; the attribute description is used only when the
			// caller passes none. The label comes from the `name` argument rather than the
			// attribute.
			toolTip = toolTip ?? slider.Description;
			IVS<string, VarVector2PairClamp> display;
			if (displayString != null)
			{
				display = M.m<VarVector2PairClamp>((VarVector2PairClamp I) => string.Format(name, displayString(I.Lower)));
			}
			else
			{
				display = M.m<VarVector2PairClamp>((VarVector2PairClamp I) => string.Format(name, I.Lower));
			}
			return new SubjectiveFloatClampedWithBarFromMiddle<VarVector2PairClamp>(M.m<VarVector2PairClamp>(slider.Min), M.m<VarVector2PairClamp>(slider.Max), M.m<VarVector2PairClamp>((VarVector2PairClamp I) => I.Lower), M.m<VarVector2PairClamp>(slider.Increment), M.m<VarVector2PairClamp>((VarVector2PairClamp I) => I.Upper), vVar, display, delegate(VarVector2PairClamp I, float f)
			{
				I.Lower = f;
			}, (VarVector2PairClamp I, float f) => Quick._locFile.Format("Bar_ChangeLower", "Change from {0} to {1}", new object[]
			{
				I.Lower,
				f
			}), M.m<VarVector2PairClamp>(new ToolTip(toolTip, 200f)), Array.Empty<string>());
		}
		/// <summary>
		/// Mirror of `SliderPairLower`: edits `Upper` and passes the current `Lower` as the middle
		/// reference.
		/// </summary>
		[SuppressMessage("ReSharper", "PossibleNullReferenceException")]
		[SuppressMessage("ReSharper", "PossibleInvalidCastExceptionWithAs")]
		public static SubjectiveFloatClampedWithBarFromMiddle<VarVector2PairClamp> SliderPairUpper<T>(T obj, Func<T, string> fn, string name, string toolTip = null, Func<float, string> displayString = null)
		{
			AttribSet attribs = ProtoSync.Gather(typeof(T));
			string propertyName = fn(obj);
			IAttrib propertyStub = attribs.Attributes.FirstOrDefault((IAttrib t) => t.Property.Name == propertyName);
			ISlider slider = propertyStub.Attribute as ISlider;
			VarVector2PairClamp vVar = (VarVector2PairClamp)propertyStub.GetVar<UnityEngine.Vector2>(obj);
			toolTip = toolTip ?? slider.Description;
			IVS<string, VarVector2PairClamp> display;
			if (displayString != null)
			{
				display = M.m<VarVector2PairClamp>((VarVector2PairClamp I) => string.Format(name, displayString(I.Upper)));
			}
			else
			{
				display = M.m<VarVector2PairClamp>((VarVector2PairClamp I) => string.Format(name, I.Upper));
			}
			return new SubjectiveFloatClampedWithBarFromMiddle<VarVector2PairClamp>(M.m<VarVector2PairClamp>(slider.Min), M.m<VarVector2PairClamp>(slider.Max), M.m<VarVector2PairClamp>((VarVector2PairClamp I) => I.Upper), M.m<VarVector2PairClamp>(slider.Increment), M.m<VarVector2PairClamp>((VarVector2PairClamp I) => I.Lower), vVar, display, delegate(VarVector2PairClamp I, float f)
			{
				I.Upper = f;
			}, (VarVector2PairClamp I, float f) => Quick._locFile.Format("Bar_ChangeUpper", "Change from {0} to {1}", new object[]
			{
				I.Upper,
				f
			}), M.m<VarVector2PairClamp>(new ToolTip(toolTip, 200f)), Array.Empty<string>());
		}
		
		/// <summary>
		/// Works with any `IVariable` attribute, not only sliders. Here `attribute.Name` is the
		/// label itself rather than a format string. The last delegate hands the `Var` back
		/// unchanged as the widget's subject value.
		/// </summary>
		public static SubjectiveToggle<Var<bool>> Toggle<T>(T obj, Func<T, string> fn)
		{
			AttribSet attribs = ProtoSync.Gather(typeof(T));
			string propertyName = fn(obj);
			IAttrib propertyStub = attribs.Attributes.FirstOrDefault((IAttrib t) => t.Property.Name == propertyName);
			IVariable attribute = propertyStub.Attribute;
			Var<bool> variable = propertyStub.GetVar<bool>(obj);
			// Reuses the "Bar_Change" key that `SliderPercent` also uses, so both look up the same
			// localised text.
			return new SubjectiveToggle<Var<bool>>(variable, M.m<Var<bool>>(attribute.Name), M.m<Var<bool>>(new ToolTip(attribute.Description, 200f)), delegate(Var<bool> I, bool f)
			{
				I.Us = f;
			}, (Var<bool> I, bool f) => Quick._locFile.Format("Bar_Change", "Change from {0} to {1}", new object[]
			{
				I.Us,
				f
			}), (Var<bool> I) => I, Array.Empty<string>());
		}
		
		/// <summary>
		/// Text field bound to a string property. Null is passed as the change description. The
		/// last two delegates pass input text through unchanged and return null for every input.
		/// </summary>
		public static TextInput<Var<string>> TextInput<T>(T obj, Func<T, string> fn)
		{
			AttribSet attribs = ProtoSync.Gather(typeof(T));
			string propertyName = fn(obj);
			IAttrib propertyStub = attribs.Attributes.FirstOrDefault((IAttrib t) => t.Property.Name == propertyName);
			IVariable attribute = propertyStub.Attribute;
			Var<string> variable = propertyStub.GetVar<string>(obj);
			return new TextInput<Var<string>>(variable, M.m<Var<string>>((Var<string> I) => I.Us), M.m<Var<string>>(attribute.Name), M.m<Var<string>>(new ToolTip(attribute.Description, 200f)), delegate(Var<string> I, string f)
			{
				I.Us = f;
			}, null, (string s) => s, (Var<string> I, string s) => null, Array.Empty<string>());
		}
		
		/// <summary>
		/// Read-only display with no setter. Values of 100000 or more go through `ToLargeReadable`;
		/// smaller ones are passed to `Rounding.R2` and then to `ToString`. For example, 250000
		/// takes the first branch and 99999.5 the second.
		/// </summary>
		public static SubjectiveDisplay<Var<float>> DisplayFloat<T>(T obj, Func<T, string> fn)
		{
			AttribSet attribs = ProtoSync.Gather(typeof(T));
			string propertyName = fn(obj);
			IAttrib propertyStub = attribs.Attributes.FirstOrDefault((IAttrib t) => t.Property.Name == propertyName);
			IVariable attribute = propertyStub.Attribute;
			Var<float> variable = propertyStub.GetVar<float>(obj);
			return new SubjectiveDisplay<Var<float>>(variable, M.m<Var<float>>((Var<float> I) => string.Format(attribute.Name, (I.Us >= 100000f) ? I.Us.ToLargeReadable() : Rounding.R2(I.Us).ToString())), M.m<Var<float>>(new ToolTip(attribute.Description, 200f)));
		}
		/// <summary>
		/// Two nubs on one bar, editing `Lower` and `Upper` of the same range pair with separate
		/// setters. The attribute name is a format string where `{0}` receives the lower end and
		/// `{1}` the upper end.
		/// </summary>
		[SuppressMessage("ReSharper", "PossibleNullReferenceException")]
		public static PairOfFloatsWithBar<VarVector2PairClamp> DoubleNubBar<T>(T obj, Func<T, string> fn, Func<float, string> displayString = null)
		{
			AttribSet attribs = ProtoSync.Gather(typeof(T));
			string propertyName = fn(obj);
			IAttrib propertyStub = attribs.Attributes.FirstOrDefault((IAttrib t) => t.Property.Name == propertyName);
			ISlider slider = propertyStub.Attribute as ISlider;
			VarVector2PairClamp vVar = (VarVector2PairClamp)propertyStub.GetVar<UnityEngine.Vector2>(obj);
			// Copied into locals before the lambdas capture them, so the label and tooltip text
			// come from the attribute as it was when the widget was built.
			string tooltip = slider.Description;
			string name = slider.Name;
			IVS<string, VarVector2PairClamp> display;
			if (displayString != null)
			{
				display = M.m<VarVector2PairClamp>((VarVector2PairClamp I) => string.Format(name, displayString(I.Lower), displayString(I.Upper)));
			}
			else
			{
				// Without `displayString`, each end uses the pair's own `LowerToString` and
				// `UpperToString` rendering.
				display = M.m<VarVector2PairClamp>((VarVector2PairClamp I) => string.Format(name, I.LowerToString(), I.UpperToString()));
			}
			return new PairOfFloatsWithBar<VarVector2PairClamp>(vVar, M.m<VarVector2PairClamp>((VarVector2PairClamp I) => I.Lower), M.m<VarVector2PairClamp>((VarVector2PairClamp I) => I.Upper), M.m<VarVector2PairClamp>(slider.Min), M.m<VarVector2PairClamp>(slider.Max), M.m<VarVector2PairClamp>(slider.Increment), delegate(VarVector2PairClamp I, float f)
			{
				I.Lower = f;
			}, delegate(VarVector2PairClamp I, float f)
			{
				I.Upper = f;
			}, display, M.m<VarVector2PairClamp>(new ToolTip(tooltip, 200f)));
		}

		/// <summary>
		/// Same as `DoubleNubBar`, except the caller's `min` and `max` replace the attribute's
		/// range. Increment, label and description still come from the attribute, so it must still
		/// implement `ISlider`.
		/// </summary>
		[SuppressMessage("ReSharper", "PossibleNullReferenceException")]
		public static PairOfFloatsWithBar<VarVector2PairClamp> DoubleNubBarWithCustomMinMax<T>(T obj, Func<T, string> fn, float min, float max, Func<float, string> displayString = null)
		{
			AttribSet attribs = ProtoSync.Gather(typeof(T));
			string propertyName = fn(obj);
			IAttrib propertyStub = attribs.Attributes.FirstOrDefault((IAttrib t) => t.Property.Name == propertyName);
			ISlider slider = propertyStub.Attribute as ISlider;
			VarVector2PairClamp vVar = (VarVector2PairClamp)propertyStub.GetVar<UnityEngine.Vector2>(obj);
			string tooltip = slider.Description;
			string name = slider.Name;
			IVS<string, VarVector2PairClamp> display;
			if (displayString != null)
			{
				display = M.m<VarVector2PairClamp>((VarVector2PairClamp I) => string.Format(name, displayString(I.Lower), displayString(I.Upper)));
			}
			else
			{
				display = M.m<VarVector2PairClamp>((VarVector2PairClamp I) => string.Format(name, I.LowerToString(), I.UpperToString()));
			}
			return new PairOfFloatsWithBar<VarVector2PairClamp>(vVar, M.m<VarVector2PairClamp>((VarVector2PairClamp I) => I.Lower), M.m<VarVector2PairClamp>((VarVector2PairClamp I) => I.Upper), M.m<VarVector2PairClamp>(min), M.m<VarVector2PairClamp>(max), M.m<VarVector2PairClamp>(slider.Increment), delegate(VarVector2PairClamp I, float f)
			{
				I.Lower = f;
			}, delegate(VarVector2PairClamp I, float f)
			{
				I.Upper = f;
			}, display, M.m<VarVector2PairClamp>(new ToolTip(tooltip, 200f)));
		}
	}
}
