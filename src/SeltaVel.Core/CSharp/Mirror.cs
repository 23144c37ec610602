using System;
using System.Collections.Generic;
using System.Linq;

namespace SeltaVel.Core.CSharp
{
	/// <summary>Reflection over the game's loaded code.</summary>
	public static class Mirror
	{
		/// <summary>One new instance of every concrete class with a parameterless constructor that implements T.</summary>
		public static List<T> ConstructAllOfInterface<T>()
		{
			return AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany(a => a.GetTypes())
				.Where(t => typeof(T).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
				.Select(t => (T)Activator.CreateInstance(t))
				.ToList();
		}
	}
}
