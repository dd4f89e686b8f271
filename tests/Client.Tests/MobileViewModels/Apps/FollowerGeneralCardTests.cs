/*
 * Checks that the follower performance card follows its context. When the context reports another
 * follower, the card asks the provider factory again and reads that follower's account. When the
 * account provider becomes ready after the card exists, the card formats its equity with the
 * account's currency digits and raises PropertyChanged for it. Each dependency is a Fake whose
 * delegate gets the called member and its arguments and returns the reply. CallsOf returns the
 * arguments of recorded calls, so [0][0] on an event's add accessor is the handler the card
 * subscribed, and calling it raises that event as the card sees it.
 */
using System;
using Client.Tests.Support;
using Common.Domain.CId.Account;
using Common.ViewModels.Formatting;
using Core.Container;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Colors;
using Xunit;

namespace Client.Tests.MobileViewModels.Apps
{
    /// <summary>
    /// The follower's general card reads its account through a provider made for the follower on show.
    /// </summary>
    public class FollowerGeneralCardTests
    {
        [Fact]
        public void AnotherFollowerShown_TheCardReadsThatFollowersAccount()
        {
            var strategyProvider = Fake<IStrategyProvider>.Create().Instance;
            // Both followers report the same strategy provider, so only the follower itself
            // differs between them.
            var first = Fake<IFollower>.Create((method, _) => method.Name == "get_StrategyProvider" ? strategyProvider : null).Instance;
            var second = Fake<IFollower>.Create((method, _) => method.Name == "get_StrategyProvider" ? strategyProvider : null).Instance;
            var shown = first;
            // The getter reads the captured local on each call, so assigning shown later changes
            // the follower the card sees.
            var context = Fake<IFollowerContext>.Create((method, _) => method.Name == "get_Follower" ? shown : null);
            // Each call builds a provider that is already ready. Its account's deposit currency is
            // EUR for first and USD for any other follower, and the factory fake below passes its
            // first argument here.
            IFollowerAccountProvider ProviderOf(IFollower follower)
            {
                var account = Fake<ICIdTraderAccount>.Create((method, _) =>
                    method.Name == "get_DepositCurrency" ? (follower == first ? "EUR" : "USD") : null).Instance;
                return Fake<IFollowerAccountProvider>.Create((method, _) =>
                    method.Name == "get_IsReady" ? true : method.Name == "get_Account" ? account : null).Instance;
            }

            // The ROI and equity source factories return empty fakes; only the account provider
            // factory decides what this test checks.
            var card = new FollowerGeneralCardViewModel(context.Instance,
                Fake<IFollowerAllTimeRoiValueSourceFactory>.Create((_, _) => Fake<IFollowerAllTimeRoiValueSource>.Create().Instance).Instance,
                Fake<IFollowerEquityValueSourceFactory>.Create((_, _) => Fake<IFollowerEquityValueSource>.Create().Instance).Instance,
                Fake<IFactory<IFollower, IFollowerAccountProvider>>.Create((_, args) => ProviderOf((IFollower)args[0])).Instance,
                Fake<IBrokerSpecificColorsConfiguration>.Create().Instance, Fake<IMoneyFormatter>.Create().Instance);
            Assert.Equal("EUR", card.FollowerDepositCurrency);

            // Switching shown and then calling the card's FollowerChanged handler makes the card
            // fetch a new provider from the factory. USD shows it reads the new account rather
            // than the first one.
            shown = second;
            ((Action)context.CallsOf("add_FollowerChanged")[0][0])();

            Assert.Equal("USD", card.FollowerDepositCurrency);
        }

        [Fact]
        public void AccountReadyAfterTheCard_TheEquityIsAnnouncedInTheAccountsDigits()
        {
            var follower = Fake<IFollower>.Create((method, _) => method.Name == "get_StrategyProvider" ? Fake<IStrategyProvider>.Create().Instance : null).Instance;
            // The provider fake captures isReady: IsReady returns it, and Account returns null
            // until it is true, so the card starts without an account.
            var isReady = false;
            var account = Fake<ICIdTraderAccount>.Create((method, _) => method.Name == "get_DepositCurrencyDigits" ? 2 : null).Instance;
            var provider = Fake<IFollowerAccountProvider>.Create((method, _) =>
                method.Name == "get_IsReady" ? isReady : method.Name == "get_Account" && isReady ? account : null);
            // The equity source always reports 2000, and the formatter writes the value with as
            // many decimals as its second argument, so 2 digits give "2000.00".
            var card = new FollowerGeneralCardViewModel(
                Fake<IFollowerContext>.Create((method, _) => method.Name == "get_Follower" ? follower : null).Instance,
                Fake<IFollowerAllTimeRoiValueSourceFactory>.Create((_, _) => Fake<IFollowerAllTimeRoiValueSource>.Create().Instance).Instance,
                Fake<IFollowerEquityValueSourceFactory>.Create((_, _) => Fake<IFollowerEquityValueSource>.Create((method, _) =>
                    method.Name == "get_Value" ? (decimal?)2000m : null).Instance).Instance,
                Fake<IFactory<IFollower, IFollowerAccountProvider>>.Create((_, _) => provider.Instance).Instance,
                Fake<IBrokerSpecificColorsConfiguration>.Create().Instance,
                Fake<IMoneyFormatter>.Create((method, args) =>
                    method.Name == "FormatWithPrecision" ? ((decimal)args[0]).ToString("F" + args[1]) : null).Instance);
            var announced = new System.Collections.Generic.List<string>();
            card.PropertyChanged += (_, e) => announced.Add(e.PropertyName);
            // With no account yet there are no digits to format with, and the equity stays empty.
            Assert.Equal(string.Empty, card.Equity);

            // Making the provider ready and calling the handler the card added to IsReadyChanged
            // lets the card read the account's 2 digits. The card must then raise PropertyChanged
            // for Equity, which announced records.
            isReady = true;
            ((Action)provider.CallsOf("add_IsReadyChanged")[0][0])();

            Assert.Contains(nameof(card.Equity), announced);
            Assert.Equal("2000.00", card.Equity);
        }
    }
}
