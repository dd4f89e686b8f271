/*
 * Formats a follower's equity as its deposit currency followed by the amount, using the parent
 * trading account's currency and digit count. The raw equity comes from a proxy obtained from the
 * equity value source factory. Invalidations of that proxy and updates of the parent account both
 * invalidate this source. The parent account is looked up once the parent accounts repository is
 * ready, retried on each readiness change until found, and then kept.
 */
using Common.Domain.CId.Account;
using Common.Domain.Extensions;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.Equity;

namespace Mobile.Infrastructure.Copy.Followers.Equity;

public class FollowerFormattedEquityValueSource : AbstractValueSource<string?>, IFollowerFormattedEquityValueSource
{
    private readonly IFollower _follower;
    private readonly IMoneyFormatter _moneyFormatter;
    private readonly IParentAccountsRepository _parentAccountsRepository;
    private ICIdTraderAccount? _cIdTraderAccount;

    public FollowerFormattedEquityValueSource(IFollower follower, 
        IFollowerEquityValueSourceFactory followerEquityValueSourceFactory, IParentAccountsRepository parentAccountsRepository, 
        IMoneyFormatter moneyFormatter) : base(ThreadKind.Main)
    {
        _follower = follower;
        _parentAccountsRepository = parentAccountsRepository;
        // This source owns the proxy it gets here and disposes it in Dispose.
        RawValueSource = followerEquityValueSourceFactory.Create(follower);
        _moneyFormatter = moneyFormatter;
        
        _parentAccountsRepository.IsReadyChanged += TryFetchParentAccount;
        RawValueSource.Invalidated += Invalidate;
        
        // Tries once immediately in case the repository is already ready, since no readiness
        // change may follow.
        TryFetchParentAccount();
    }
    
    public IFollowerEquityValueSource RawValueSource { get; }
    
    public override string? Value
    {
        get
        {
            // Null until both the parent account is known and the raw equity has a value. After
            // that the result is the currency, a space, then the formatter's output for the equity
            // at the deposit currency's digits.
            if(_cIdTraderAccount is null || !RawValueSource.Value.HasValue) 
                return null;
                
            var formattedEquity = _moneyFormatter.FormatWithPrecision(RawValueSource.Value.Value, _cIdTraderAccount.DepositCurrencyDigits);
            return $"{_cIdTraderAccount.DepositCurrency} {formattedEquity}";
        }
    }

    private void TryFetchParentAccount()
    {
        // Once an account is found, later readiness changes are ignored. While the repository is
        // not ready, nothing is looked up.
        if(_cIdTraderAccount is not null || _parentAccountsRepository.IsNotReady())
            return;

        _cIdTraderAccount = _parentAccountsRepository.FindParentAccount(_follower);
        if(_cIdTraderAccount is null)
            return;
        
        _cIdTraderAccount.Updated += Invalidate;
        // Value can go from null to a formatted string now that the account is known, so listeners
        // must re-read it.
        Invalidate();
    }
    public void Dispose()
    {
        if(_cIdTraderAccount is not null)
            _cIdTraderAccount.Updated -= Invalidate;
        
        _parentAccountsRepository.IsReadyChanged -= TryFetchParentAccount;
        RawValueSource.Invalidated -= Invalidate;
        RawValueSource.Dispose();
    }
}
