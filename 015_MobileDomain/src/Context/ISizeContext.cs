/*
 * Has the same shape as IContext but for a Size, written out as its own interface.
 */
using System;
using Common.Domain.Sizes;

namespace Mobile.Domain.Context
{
	public interface ISizeContext
	{
		Size Value { get; set; }
		event Action ValueChanged;
		long RuntimeId { get; }
	}
}
