namespace SeltaVel.Core.Collections
{
	/// <summary>A fixed number of the latest values: each Add overwrites the oldest. Unwritten places hold default values.</summary>
	public class CircularBuffer<T>
	{
		private readonly T[] _items;
		private int _current = -1;

		public CircularBuffer(int size)
		{
			_items = new T[size];
		}

		public int Size => _items.Length;

		public void Add(T item)
		{
			_current = (_current + 1) % _items.Length;
			_items[_current] = item;
		}

		/// <summary>The value added <paramref name="offset"/> Adds before the latest (0 is the latest).</summary>
		public T GetByOffsetFromCurrent(int offset)
		{
			return _items[((_current - offset) % _items.Length + _items.Length) % _items.Length];
		}
	}
}
