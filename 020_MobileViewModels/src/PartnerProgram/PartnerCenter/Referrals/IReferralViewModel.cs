/*
 * Wraps one introduced trader and exposes its login plus its own and group monthly volumes in USD,
 * with change notifications and disposal.
 */
using System;
using System.ComponentModel;
using Common.Domain.Partner;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals
{
    public interface IReferralViewModel : INotifyPropertyChanged, IDisposable
    {
        IntroducedTrader Trader { get; }

        int Login { get; }

        decimal MonthlyVolumeInUsd { get; }

        decimal GroupMonthlyVolumeInUsd { get; }
    }
}
