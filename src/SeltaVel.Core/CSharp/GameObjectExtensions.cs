/*
 * Finds a child of a game object by name, creating it under the parent when missing, and can also
 * make sure that child has a component of a given type.
 */
using UnityEngine;

namespace SeltaVel.Core.CSharp
{
	/// <summary>Children found by name, made when missing.</summary>
	public static class GameObjectExtensions
	{
		public static GameObject EnsureChild(this GameObject parent, string name)
		{
			var child = parent.transform.Find(name);
			if (child != null)
			{
				return child.gameObject;
			}

			var made = new GameObject(name);
			// Passing false keeps the new child's default local placement, so it sits at the
			// parent's origin.
			made.transform.SetParent(parent.transform, false);
			return made;
		}

		public static T EnsureChildWithComponent<T>(this GameObject parent, string name) where T : Component
		{
			var child = parent.EnsureChild(name);
			var component = child.GetComponent<T>();
			return component != null ? component : child.AddComponent<T>();
		}
	}
}
