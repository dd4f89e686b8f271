/*
 * One filter choice: a title, a settable boolean value and a ValueChanged event.
 */
using System;

namespace Mobile.ViewModels.Blotter.Filter.Options;

public interface IFilterOption
{
	string Title { get; }
	bool Value { get; set; }

	event Action ValueChanged;
}
