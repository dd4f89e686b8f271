/*
 * Receives install parameters from two sources, with string values from AppsFlyer and object
 * values from Branch, and reads the trader id from "af_sub4" and the plant id from "af_sub3". Both
 * callbacks pass the raw strings to ParseParameters. It stores the pair only when both are present
 * and the trader id parses as a long. The write is posted to the main-thread dispatcher, and the
 * storage is resolved lazily inside that posted action. Only the Branch path asserts that it is
 * called on the UI thread.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Infrastructure.Analytic.AppsFlyer;
using Mobile.Infrastructure.Conversion;

namespace Mobile.Infrastructure.Partner
{
    public class ReferralInstallParametersListener : IBranchParametersListener, IAppsFlyerParametersListener
    {
        private const string TraderIdParameterName = "af_sub4";
        private const string PlantIdParameterName = "af_sub3";

        /// <summary>
        /// The storage is Lazy, so it is first resolved inside the dispatched action, on the main
        /// thread, and only once a valid pair arrives.
        /// </summary>
        private readonly Lazy<IIBParametersStorage> _ibParametersStorage;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public ReferralInstallParametersListener(IMainThreadDispatcher mainThreadDispatcher,
                                                 Lazy<IIBParametersStorage> ibParametersStorage)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _ibParametersStorage = ibParametersStorage;
        }

        public void OnAppsFlyerParametersReceived(IDictionary<string, string> data)
        {
            var traderIdString = data.GetItemOrDefault(TraderIdParameterName);
            var plantId = data.GetItemOrDefault(PlantIdParameterName);

            ParseParameters(traderIdString, plantId);
        }

        public void OnBranchParametersReceived(IDictionary<string, object> data)
        {
            ThreadAssert.IsUI();
            // Branch values are objects and are turned into strings with ToString; a null value
            // stays null through the ?. operator and is rejected later.
            var traderIdString = data.GetItemOrDefault(TraderIdParameterName)?.ToString();
            var plantId = data.GetItemOrDefault(PlantIdParameterName)?.ToString();
        
            ParseParameters(traderIdString, plantId);
        }

        private void ParseParameters(string traderIdString, string plantId)
        {
            // For example, "af_sub4" = "12345" and "af_sub3" = "p1" store (12345, "p1"), while
            // "abc" fails TryParse and nothing is stored. An empty plant id passes this null
            // check.
            if (traderIdString is null ||
                !long.TryParse(traderIdString, out var traderId) ||
                plantId is null)
            {
                return;
            }

            // The update is queued rather than run inline, so SetParameters and the Changed
            // handlers run on the main thread whichever callback delivered the data.
            _mainThreadDispatcher.ExecuteAsync(() =>
                                               {
                                                   _ibParametersStorage.Value.SetParameters(traderId,
                                                                                           plantId);
                                               }, DispatcherPriority.Middle, PublicCancellationToken.None);
        }
    }
}
