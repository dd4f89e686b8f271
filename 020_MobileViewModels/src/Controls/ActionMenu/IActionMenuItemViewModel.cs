/*
 * One action menu entry: caption, subtitle, command and visibility, with property change
 * notification and disposal.
 */
using Common.ViewModels.Threading;
using System;
using Mobile.ViewModels.Commands;
using System.ComponentModel;

namespace Mobile.ViewModels.Controls.ActionMenu
{
	public interface IActionMenuItemViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
	{
		string Caption { get; }
		string Subtitle { get; }
		IMobileCommand Command { get; }
		bool IsVisible { get; }
	}
}
