/*
 * Maps app kinds to localized bottom-menu titles and lists the app kinds that the build
 * configuration turns on. Every kind that AvailableAppKinds can yield has a case in GetTitle, so
 * callers can title each listed item without hitting the exception.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Services.App;
using LocString = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.ViewModels.Apps
{
    /// <summary>
    /// Single kind. It holds no state of its own beyond the configuration, so one shared
    /// instance serves every menu.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IBottomMenuProvider))]
    public class BottomMenuProvider : IBottomMenuProvider
    {
        private readonly Common.Domain.Application.Configuration.IBuildConfiguration _buildConfiguration;

        public BottomMenuProvider(Common.Domain.Application.Configuration.IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public string GetTitle(AppKind appKind)
        {
            switch (appKind)
            {
                case AppKind.Trade:
                    return LocString.Trade;

                case AppKind.Copy:
                    return LocString.Copy;

                case AppKind.Chat:
                    return LocString.Chat;

                case AppKind.Blotter:
                    return LocString.Blotter;

                case AppKind.FundsManagement:
                    // FundsManagement is titled with the deposit verb string, not a
                    // funds-management string.
                    return LocString.DepositAsVerb;

                // Any AppKind value without a case above throws instead of returning a title.
                default:
                    throw new ArgumentOutOfRangeException(nameof(appKind), appKind, null);
            }
        }

        /// <summary>
        /// The iterator runs lazily, so the configuration is read on each enumeration, not at
        /// construction. Trade is always first, and the others follow in this order: Copy, Blotter,
        /// FundsManagement, Chat.
        /// </summary>
        public IEnumerable<AppKind> AvailableAppKinds
        {
            get
            {
                yield return AppKind.Trade;

                if (_buildConfiguration.IsCopyEnabled)
                    yield return AppKind.Copy;

                if (_buildConfiguration.BlotterConfiguration.IsEnabled)
                    yield return AppKind.Blotter;

                // Both flags are required; for example, with deposit on but funds management off,
                // no FundsManagement item is yielded.
                if (_buildConfiguration.IsDepositAppEnabled && _buildConfiguration.IsFundsManagementEnabled)
                    yield return AppKind.FundsManagement;

                if (_buildConfiguration.IsChatWithBrokerEnabled)
                    yield return AppKind.Chat;
            }
        }
    }
}
