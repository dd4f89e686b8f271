/*
 * Tests that weak delegates built from the same target and method compare equal. A freshly created
 * wrapper therefore lets List.Remove find and remove the stored one, even after the stored one has
 * been invoked.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Weak;
using Xunit;

namespace Client.Tests.Framework
{
    public class WeakDelegateTests
    {
        [Fact]
        public void WeakDelegatesOfSameHandler_AreEqual_SoAFreshOneRemovesTheSubscription()
        {
            var subscriber = new Subscriber();
            var handlers = new List<WeakDelegate> { WeakDelegateFactory.Create((EventHandler)subscriber.OnChanged) };

            foreach (var handler in handlers)
            {
                // DynamicInvoke passes the sender and the args on to the subscriber's handler,
                // which runs once.
                handler.DynamicInvoke(this, EventArgs.Empty);
            }

            Assert.True(handlers.Remove(WeakDelegateFactory.Create((EventHandler)subscriber.OnChanged)));
            Assert.Equal(1, subscriber.Calls);
            Assert.Empty(handlers);
        }

        private class Subscriber
        {
            public int Calls { get; private set; }

            public void OnChanged(object sender, EventArgs args) => Calls++;
        }
    }
}
