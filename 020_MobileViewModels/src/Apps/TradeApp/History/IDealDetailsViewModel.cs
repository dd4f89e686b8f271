/*
 * Full-screen deal details contract. DetailsItems is marked CanBeNull, so consumers must handle a
 * null array as well as an empty one.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Details;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IDealDetailsViewModel : IFullScreenViewModel, IAnalyticIdProvider, IDisposable
    {
        [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
        [CanBeNull]
        IInfoItemViewModel[] DetailsItems { get; }
    }
}
