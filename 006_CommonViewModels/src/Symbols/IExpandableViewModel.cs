/*
 * A disposable view model with a settable expanded flag and an event raised when it changes.
 */
using System;

namespace Common.ViewModels.Symbols
{
	public interface IExpandableViewModel : IDisposable
	{
		bool IsExpanded { get; set; }

		event Action IsExpandedChanged;
	}
}
