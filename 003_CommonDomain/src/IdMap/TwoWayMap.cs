using System;
using System.Collections;
using System.Collections.Generic;

namespace Common.Domain.IdMap
{
	/// <summary>
	/// One-to-one map that can be read from either side: each first item is paired with at most
	/// one second item and the other way round. Pairing an item again drops its earlier pair.
	/// </summary>
	public class TwoWayMap<TFirst, TSecond> : IEnumerable<KeyValuePair<TFirst, TSecond>>
	{
		private readonly Dictionary<TFirst, TSecond> _forward = new Dictionary<TFirst, TSecond>();
		private readonly Dictionary<TSecond, TFirst> _backward = new Dictionary<TSecond, TFirst>();

		public IEnumerable<TSecond> Values => _forward.Values;

		public TSecond this[TFirst first]
		{
			get => _forward[first];
			set
			{
				Remove(first);
				if (_backward.TryGetValue(value, out var previousFirst))
				{
					_forward.Remove(previousFirst);
				}

				_forward[first] = value;
				_backward[value] = first;
			}
		}

		public TFirst this[TSecond second] => _backward[second];

		/// <summary>
		/// Throws if either item is already paired, like adding a present key to a dictionary.
		/// </summary>
		public void Add(TFirst first, TSecond second)
		{
			if (_backward.ContainsKey(second))
			{
				throw new ArgumentException($"Item {second} is already paired", nameof(second));
			}

			_forward.Add(first, second);
			_backward.Add(second, first);
		}

		public bool Contains(TFirst first)
		{
			return _forward.ContainsKey(first);
		}

		public bool Contains(TSecond second)
		{
			return _backward.ContainsKey(second);
		}

		public bool TryGetValue(TFirst first, out TSecond second)
		{
			return _forward.TryGetValue(first, out second);
		}

		/// <summary>
		/// Removes the pair of the item; false when it had none.
		/// </summary>
		public bool Remove(TFirst first)
		{
			if (!_forward.TryGetValue(first, out var second))
			{
				return false;
			}

			_forward.Remove(first);
			_backward.Remove(second);
			return true;
		}

		public void Clear()
		{
			_forward.Clear();
			_backward.Clear();
		}

		public IEnumerator<KeyValuePair<TFirst, TSecond>> GetEnumerator()
		{
			return _forward.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
