/*
 * Checks how AddRange reports additions: one Add per item for a small batch, a single Reset once
 * the batch passes 500 items, and one Add per item again when DeferMode.NoDefer is passed.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Common.ViewModels.Collections;
using Core.Framework.Extension.Collections;
using Xunit;

namespace Client.Tests.ViewModels
{
    public class DeferrableObservableCollectionTests
    {
        [Fact]
        public void AddRange_RaisesOneResetAboveFiveHundredItems_UnlessNeverDeferred()
        {
            var collection = new DeferrableObservableCollection<int>();
            var actions = new List<NotifyCollectionChangedAction>();
            collection.CollectionChanged += (_, e) => actions.Add(e.Action);

            collection.AddRange(Enumerable.Range(0, 3));
            Assert.Equal(Enumerable.Repeat(NotifyCollectionChangedAction.Add, 3), actions);

            actions.Clear();
            // 501 is one item above the 500 cutoff, the smallest batch that should collapse into a
            // Reset.
            collection.AddRange(Enumerable.Range(0, 501));
            Assert.Equal(new[] { NotifyCollectionChangedAction.Reset }, actions);

            actions.Clear();
            collection.AddRange(Enumerable.Range(0, 501), DeferMode.NoDefer);
            Assert.Equal(501, actions.Count(a => a == NotifyCollectionChangedAction.Add));
            // 3 + 501 + 501 = 1005, so the Reset path still adds every item.
            Assert.Equal(1005, collection.Count);
        }
    }
}
