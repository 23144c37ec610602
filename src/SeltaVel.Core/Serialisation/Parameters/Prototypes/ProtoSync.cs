using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SeltaVel.Core.Serialisation.Parameters.Prototypes
{
	/// <summary>An attribute that names a prototype's parameter and describes it.</summary>
	public interface IVariable
	{
		string Name { get; }

		string Description { get; }
	}

	public interface ISlider : IVariable
	{
		float Min { get; }

		float Max { get; }

		float Increment { get; }

		float Middle { get; }
	}

	public interface IIntSlider : IVariable
	{
		int Min { get; }

		int Max { get; }

		int Increment { get; }
	}

	/// <summary>A parameter property of a prototype with the attribute that describes it.</summary>
	public interface IAttrib
	{
		PropertyInfo Property { get; }

		IVariable Attribute { get; }

		Var<T> GetVar<T>(object prototype);
	}

	public class AttribSet
	{
		public readonly List<IAttrib> Attributes = new List<IAttrib>();
	}

	/// <summary>Finds the parameters of a prototype type: its Var properties that carry an IVariable attribute.</summary>
	public static class ProtoSync
	{
		private static readonly Dictionary<Type, AttribSet> _sets = new Dictionary<Type, AttribSet>();

		public static AttribSet Gather(Type type)
		{
			if (_sets.TryGetValue(type, out var set))
				return set;

			set = new AttribSet();
			foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			{
				var attribute = property.GetCustomAttributes(true).OfType<IVariable>().FirstOrDefault();
				if (attribute != null)
					set.Attributes.Add(new Attrib(property, attribute));
			}

			return _sets[type] = set;
		}

		private class Attrib : IAttrib
		{
			public Attrib(PropertyInfo property, IVariable attribute)
			{
				Property = property;
				Attribute = attribute;
			}

			public PropertyInfo Property { get; }

			public IVariable Attribute { get; }

			public Var<T> GetVar<T>(object prototype) => (Var<T>)Property.GetValue(prototype);
		}
	}
}
