using System;
using System.Collections.Generic;

namespace SeltaVel.Core.Recursion
{
	/// <summary>
	/// Recursion without the call stack: Run puts a first item on a stack and then takes items off (last in, first out)
	/// and passes each to Operate until the stack is empty; Operate adds more work with AddToStack.
	/// </summary>
	public abstract class Stack<T>
	{
		private readonly List<T> _items;

		private readonly Action<T> _onOperated;

		/// <param name="initialCapacity">room reserved for items at the start (it grows as needed)</param>
		/// <param name="onOperated">called after each item has been operated on; null for none</param>
		protected Stack(int initialCapacity, Action<T> onOperated)
		{
			_items = new List<T>(initialCapacity > 0 ? initialCapacity : 0);
			_onOperated = onOperated;
		}

		/// <summary>Queues an item for Operate.</summary>
		public void AddToStack(T item)
		{
			_items.Add(item);
		}

		/// <summary>Operates on the first item and then on every item added, until none remain.</summary>
		public void Run(T first)
		{
			AddToStack(first);
			while (_items.Count > 0)
			{
				int last = _items.Count - 1;
				T item = _items[last];
				_items.RemoveAt(last);
				Operate(item);
				_onOperated?.Invoke(item);
			}
		}

		public abstract void Operate(T element);
	}
}
