/*
 * Tests that ResponsePublisher stops delivering to a callback once that same delegate is
 * unregistered. The publisher gets a ThrowingDevFailService and a performance monitor whose hooks
 * do nothing. The only visible effect is the list of command ids the callback receives.
 */
using System;
using System.Collections.Generic;
using Client.Tests.Support;
using Common.Infrastructure.Connection;
using Xunit;

namespace Client.Tests.Infrastructure
{
    public class ResponsePublisherTests
    {
        [Fact]
        public void UnregisterCallback_WithTheSameDelegateStopsDelivery()
        {
            var publisher = new ResponsePublisher(new ThrowingDevFailService(), new NoMonitor());
            var received = new List<string>();
            Action<string, string> callback = (response, cmdId) => received.Add(cmdId);

            publisher.RegisterCallback(callback);
            publisher.PublishResponse("r", "1");
            publisher.UnregisterCallback(callback);
            publisher.PublishResponse("r", "2");

            // The callback records its command-id argument, and only the response published before
            // unregistering arrives.
            Assert.Equal(new[] { "1" }, received);
        }

        /// <summary>
        /// Monitor stub that ignores the before-handling and after-handling notifications.
        /// </summary>
        private sealed class NoMonitor : IResponsePublisherPerformanceMonitor
        {
            public void BeforeResponseHandled()
            {
            }

            public void AfterResponseHandled(Type responseType)
            {
            }
        }

    }
}
