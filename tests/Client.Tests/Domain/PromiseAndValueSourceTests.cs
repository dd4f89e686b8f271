/*
 * Tests three domain helpers: a promise's task follows cancellation of its token, a dictionary
 * built from a deferred sequence keeps the instances it enumerated, and an eager decorator still
 * notifies listeners when it is read early.
 */
using System.Linq;
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;
using Xunit;

namespace Client.Tests.Domain
{
    public class PromiseAndValueSourceTests
    {
        [Fact]
        public void CancelledPromise_CancelsTheTaskThatAwaitsIt()
        {
            var source = new CancellationTokenSource();
            var task = new Promise<PromiseResult>(source.Token).AsTaskWithoutException();

            source.Cancel();

            Assert.True(task.IsCanceled);
        }

        [Fact]
        public void Dictionary_FromALazySequence_IndexesTheInstancesItHolds()
        {
            // Select makes new arrays on every enumeration, so Assert.Same passes only if the
            // dictionary enumerates once and indexes those same instances.
            var items = Enumerable.Range(1, 2).Select(id => new[] { id });

            var dictionary = new RepositoryItemsDictionary<int, int[]>(items, item => item[0], ThreadKind.NotImportant);

            Assert.Same(dictionary.First(), dictionary[1]);
        }

        [Fact]
        public void EagerSource_ReadBeforeItHandlesTheChange_StillTellsItsListeners()
        {
            var inner = new VariableValueSource<int>(1);
            EagerValueSourceDecorator<int> eager = null;
            var seen = 0;
            // This handler reads eager before eager has handled the change, yet it must see 2 and
            // eager must raise once.
            inner.Invalidated += () => seen = eager.Value;
            eager = new EagerValueSourceDecorator<int>(inner);
            var raised = 0;
            eager.Invalidated += () => raised++;

            inner.SetValue(2);

            Assert.Equal((2, 1), (seen, raised));
        }
    }
}
