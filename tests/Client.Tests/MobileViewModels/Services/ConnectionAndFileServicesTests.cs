/*
 * Drives services that react to connection and account events by invoking, from each fake, the
 * handler the service subscribed, then checking the calls the service made back. One service
 * disconnects when the logged-in account loses login rights. Another stops suspending reconnection
 * once proxies arrive. The image compressor must clear its processing flag on failure, and a
 * symbol's spread appears with the first quote. `CallsOf(name)[i][j]` gives argument j of the i-th
 * recorded call.
 */
using System;
using System.Threading.Tasks;
using Client.Tests.Support;
using Common.Domain;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Repositories.Account;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Infrastructure.Connection.AutoConnect;
using Common.Infrastructure.Connection.Connections.BestProxy;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Chat.Attachments;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Files.Compressors;
using Mobile.ViewModels.Symbols;
using Xunit;

namespace Client.Tests.MobileViewModels.Services
{
    /// <summary>
    /// Services that follow the connection and the accounts, the image compressor's progress flag and a symbol's spread.
    /// </summary>
    public class ConnectionAndFileServicesTests
    {
        /// <summary>
        /// The account and the last logged-in user share one login, so the service must match them
        /// before it disconnects on NoLogin rights.
        /// </summary>
        [Fact]
        public void AccountsReadyAfterTheService_ItsLoginDisabled_BothConnectionsClose()
        {
            var account = Fake<ICIdTraderAccount>.Create((method, _) =>
                method.Name == "get_TraderLogin" ? 3006157L : method.Name == "get_AccountAccessRights" ? AccountAccessRights.NoLogin : null);
            var isReady = false;
            // The fake reads isReady on each call, so the repository reports not ready while the
            // service is built and ready only after the flag is flipped.
            var accounts = Fake<IVisibleLinkedAccountRepository>.Create((method, _) => method.Name == "get_IsReady" ? isReady
                : method.Name == "get_Accounts" ? new RepositoryItemsCollection<ICIdTraderAccount>(new[] { account.Instance }) : null);
            var user = Fake<ILastLoggedInUserInformationService>.Create((method, _) => method.Name == "get_Login" ? 3006157L : null);
            var connections = Fake<IConnectionManager>.Create();
            new OnTradingAccountDisableDisconnectionService(connections.Instance, accounts.Instance, user.Instance);

            // The Ready handler runs first, so the service can then watch the account, and the
            // Updated handler makes it re-check the account's rights.
            isReady = true;
            ((Action)accounts.CallsOf("add_Ready")[0][0])();
            ((Action)account.CallsOf("add_Updated")[0][0])();

            // The server connection closes with the login-disabled reason, and the CId connection
            // is closed exactly once.
            Assert.Equal(DisconnectReason.TraderAccountLoginDisabled, connections.CallsOf("DisconnectFromServer")[0][0]);
            Assert.Single(connections.CallsOf("DisconnectFromCId"));
        }

        [Fact]
        public void ProxiesDownloadedAfterAnEmptyList_ReconnectionIsNoLongerSuspended()
        {
            // With no proxies the provider must start suspended; the fake reads this variable on
            // each call, so reassigning it changes the answer.
            var proxies = Array.Empty<ProxyInfo>();
            var repository = Fake<IProxyListRepository>.Create((method, _) => method.Name == "get_AllProxies" ? proxies : null);
            var provider = new SuspendReconnectionProvider(repository.Instance,
                Fake<IPrivateCancellationTokenFactory>.Create((_, _) => new PrivateCancellationToken()).Instance);
            Assert.True(provider.IsSuspended);

            // The new list takes effect only when the download event's handler is invoked, because
            // that is when the provider reads the repository again.
            proxies = new[] { new ProxyInfo("127.0.0.1", null, TimeSpan.Zero, "local", "localhost") };
            ((Action)repository.CallsOf("add_NewProxyListDownloaded")[0][0])();

            Assert.False(provider.IsSuspended);
        }

        [Fact]
        public async Task CompressionFails_TheProcessingFlagIsCleared()
        {
            var status = Fake<ICompressingStatusProvider>.Create();
            // Every image call faults, so the compressor's awaited work throws.
            var images = Fake<ICompressImageService>.Create((_, _) => Task.FromException<byte[]>(new InvalidOperationException("corrupt")));
            var compressor = new MediaFileCompressor(status.Instance, images.Instance);

            // The exception must reach the caller and not be swallowed.
            await Assert.ThrowsAsync<InvalidOperationException>(() =>
                compressor.CompressAsync(new Mobile.Domain.Services.Files.File("photo.jpg", new byte[] { 1, 2, 3 })));

            // Only the last write to IsProcessing counts: it must be false even though compression
            // threw, or the UI would stay busy.
            var sets = status.CallsOf("set_IsProcessing");
            Assert.Equal(false, sets[sets.Count - 1][0]);
        }

        [Fact]
        public void FirstQuotesArrive_TheSpreadShows()
        {
            // With DigitsInfo(5, 4) and quotes 1.10000/1.10012, the ask minus the bid is 0.00012,
            // and the expected spread 1.2 is that difference times 10^4.
            var symbol = TestSymbols.Create("EURUSD", new DigitsInfo(5, 4));
            var quotes = new ThreadSafeSymbolQuotesViewModel(symbol);
            // Before any quote the spread is null, not zero.
            Assert.Null(quotes.Spread);

            TestSymbols.ApplyQuote(symbol, 1.10000m, 1.10012m);

            Assert.Equal(1.2m, quotes.Spread);
        }
    }
}
