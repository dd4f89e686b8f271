/*
 * Pairs a title with a mobile command for binding, with change notification and disposal.
 */
using System.ComponentModel;
using System;

namespace Mobile.ViewModels.Commands
{
	public interface ICommandViewModel : INotifyPropertyChanged, IDisposable
	{
		string Title { get; }
		IMobileCommand Command { get; }
	}
}
