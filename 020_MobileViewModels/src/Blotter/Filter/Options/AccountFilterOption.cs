/*
 * A filter option for a single trading account. Its title is formatted from the account, and its
 * Value reads and writes the account's enabled state in the shared filter, looked up by trader
 * login.
 */
using System;
using Common.Domain.CId.Account;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Extensions;

namespace Mobile.ViewModels.Blotter.Filter.Options
{
    public class AccountFilterOption : IFilterOption
    {
        private readonly ICIdTraderAccount _account;
        private readonly IMutableFilter _filter;

        public AccountFilterOption( IMutableFilter filter, ICIdTraderAccount account )
        {
            _filter = filter;
            _account = account;
            Title = account.GetEnvironmentAndLoginFormatted();
        }

        public string Title { get; }

        public bool Value
        {
            get { return _filter.GetAccountEnability( _account.TraderLogin ); }
            set
            {
                // Skips the filter call and ValueChanged when the state would not change. The
                // filter's own Changed event still fires on a real change, separately from this
                // ValueChanged.
                if (Value == value)
                    return;

                _filter.SetAccountEnability( _account.TraderLogin, value );
                ValueChanged.Raise();
            }
        }

        public event Action ValueChanged;
    }
}
