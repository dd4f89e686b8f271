/*
 * Tests how ReadyStatusWrapper combines the ready state of the providers it wraps with a flag that
 * its subclass can set. Dependency and Wrapper are small subclasses that expose the protected
 * IsReady setter, and Wrapper also exposes AddReadyDependency. Tests can therefore change each
 * side directly and count the Ready and NotReady events.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Core.Framework.Extension.Threading;
using Xunit;

namespace Client.Tests.Domain
{
    public class ReadyStatusWrapperTests
    {
        private sealed class Dependency : ReadyStatusProviderBase
        {
            public Dependency() : base(ThreadKind.NotImportant)
            {
            }

            public void SetReady(bool isReady) => IsReady = isReady;
        }

        private sealed class Wrapper : ReadyStatusWrapper
        {
            public Wrapper(params IReadyStatusProviderBase[] providers) : base(providers)
            {
            }

            /// <summary>
            /// Exposes the protected AddReadyDependency so a test can add a provider after
            /// construction.
            /// </summary>
            public void Add(IReadyStatusProviderBase provider) => AddReadyDependency(provider);

            public void SetReady(bool isReady) => IsReady = isReady;
        }

        [Fact]
        public void AddedDependencyHoldsTheWrapperUntilItIsReady()
        {
            var first = new Dependency();
            first.SetReady(true);
            var added = new Dependency();
            var wrapper = new Wrapper(first);
            var readyCount = 0;
            wrapper.Ready += () => readyCount++;

            // The added provider is not ready yet, so the wrapper reports not ready.
            wrapper.Add(added);
            Assert.False(wrapper.IsReady);

            added.SetReady(true);
            Assert.True(wrapper.IsReady);
            // Ready fired once, when the added provider became ready.
            Assert.Equal(1, readyCount);
        }

        /// <summary>
        /// A flag the subclass sets holds, and is told, until a wrapped provider changes.
        /// </summary>
        [Fact]
        public void SetFlagHoldsUntilADependencyChanges()
        {
            var dependency = new Dependency();
            dependency.SetReady(true);
            var wrapper = new Wrapper(dependency);
            var notReadyCount = 0;
            wrapper.NotReady += () => notReadyCount++;

            // The subclass forces not ready even though its only dependency is ready, and NotReady
            // fires once.
            wrapper.SetReady(false);
            Assert.True(wrapper.IsNotReady());
            Assert.Equal(1, notReadyCount);

            // A change in the dependency makes the wrapper recompute from its providers, so the
            // forced flag no longer holds.
            dependency.SetReady(false);
            dependency.SetReady(true);
            Assert.True(wrapper.IsReady);
        }
    }
}
