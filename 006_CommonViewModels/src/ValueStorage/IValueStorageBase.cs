/*
 * Contract for a read-write value paired with a parameterless Changed event.
 */
using System;

namespace Common.ViewModels.ValueStorage {
	public interface IValueStorageBase<TValue>
	{
		TValue Value { get; set; }

		event Action Changed;
	}
}
