/*
 * Content of a target action sheet. It offers display strings for symbol with target price, time
 * and term, commands to show details and settings, and a trade view model, with Activate and
 * Deactivate to switch it on and off.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Targets.Trade;
using System.ComponentModel;
using System;

namespace Mobile.ViewModels.Chart.Targets.ActionSheet
{
	public interface ITargetActionSheetContentViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
	{
		string SymbolNameAndTargetPrice { get; }
		string UserDateTimeString { get; }
		string TargetTermString { get; }
		IMobileCommand ShowDetailsCommand { get; }
		IMobileCommand ShowSettingsCommand { get; }
		ITargetTradeViewModel TradeViewModel { get; }

		void Activate();
		void Deactivate();
	}
}
