/*
 * One labeled symbol property row: a header and a value, each a string value source view model.
 * The row supports change notification and disposal.
 */
using System;
using System.ComponentModel;
using Common.Domain.ValueSources;
using Common.ViewModels.ValueSources;
using JetBrains.Annotations;

namespace Common.ViewModels.SymbolInfo
{
	public interface ISymbolPropertyViewModel : INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// Property name
		/// </summary>
		[NotNull]
		IValueSourceViewModel<string> Header { get; }

		/// <summary>
		/// Property value
		/// </summary>
		[NotNull]
		IValueSourceViewModel<string> ValueSource { get; }
	}
}
