/*
 * Looks up the minimum free margin the tutorial needs for a deposit currency code. Unknown codes
 * are reported through the dev-fail service and yield zero.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Mobile.Domain.Tutorial;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(InstanceKind.Single, typeof(IMinimumFreeMarginForTutorialService))]
    public class MinimumFreeMarginForTutorialService : IMinimumFreeMarginForTutorialService
    {
        private readonly IDevFailService _devFailService;
        /// <summary>
        /// Keys use the default ordinal, case-sensitive string comparer, so "usd" is not found. The
        /// int amounts are widened to decimal on return, so "PLN" gives 10000.
        /// </summary>
        private readonly IDictionary<string, int> _currencyAndMinimumFreeMarginAccordance = new Dictionary<string, int>
        {
            {"USD", 200},
            {"EUR", 200},
            {"AUD", 200},
            {"CAD", 200},
            {"CHF", 200},
            {"GBP", 200},
            {"SGD", 200},
            {"PLN", 10000},
            {"THB", 10000},
            {"RUB", 10000},
            {"JPY", 10000}
        };

        public MinimumFreeMarginForTutorialService(IDevFailService devFailService)
        {
            _devFailService = devFailService;
        }

        public decimal Get(string depositCurrency)
        {
            // A null currency makes ContainsKey throw ArgumentNullException before any fallback.
            if (!_currencyAndMinimumFreeMarginAccordance.ContainsKey(depositCurrency))
            {
                _devFailService.FailIfNeeded("Has not minimum balance for currency: " + depositCurrency);
                // If FailIfNeeded returns, the caller gets zero as the minimum.
                return decimal.Zero;
            }

            return _currencyAndMinimumFreeMarginAccordance[depositCurrency];
        }
    }
}
