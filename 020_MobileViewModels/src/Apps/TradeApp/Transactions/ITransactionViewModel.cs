/*
 * One row of the transactions list: the wrapped domain object, a thread-safe nullable date, the
 * amount as a number and as text, a note and a type. It raises property changes and is disposable.
 */
using System;
using System.ComponentModel;
using Common.Domain;
using Common.Domain.Trade;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions;

public interface ITransactionViewModel : INotifyPropertyChanged, IDisposable
{
	IDomainObjectWithId Model { get; }
	IThreadSafeValueSourceViewModel<DateTime?> Date { get; }
	decimal Amount { get; }
	string AmountText { get; }
	string ExternalNote { get; }
	TransactionType Type { get; }
}
