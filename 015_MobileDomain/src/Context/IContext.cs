/*
 * Holds a settable value of type T, together with a runtime id and a change event.
 */
using System;

namespace Mobile.Domain.Context
{
	public interface IContext<T>
	{
		T Value { get; set; }

		long RuntimeId { get; }

		event Action ValueChanged;
	}
}
