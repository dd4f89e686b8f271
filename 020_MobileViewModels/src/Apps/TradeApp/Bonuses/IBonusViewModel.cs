/*
 * Bonus row contract: the domain model with its id, a thread-safe nullable date, the bonus type
 * and text fields. It has change notification and disposal.
 */
using System;
using System.ComponentModel;
using Common.Domain.Bonuses;
using Common.Domain;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    public interface IBonusViewModel : INotifyPropertyChanged, IDisposable
    {
        IDomainObjectWithId Model { get; }
        IThreadSafeValueSourceViewModel<DateTime?> Date { get; }
        BonusType Type { get; }
        string AmountText { get; }
        string ExternalNote { get; }
    }
}
