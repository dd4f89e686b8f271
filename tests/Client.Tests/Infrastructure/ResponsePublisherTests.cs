using System;
using System.Collections.Generic;
using Common.Infrastructure.Connection;
using Core.Framework.Extension.Application;
using Xunit;

namespace Client.Tests.Infrastructure
{
    public class ResponsePublisherTests
    {
        [Fact]
        public void UnregisterCallback_WithTheSameDelegateStopsDelivery()
        {
            var publisher = new ResponsePublisher(new NoDevFail(), new NoMonitor());
            var received = new List<string>();
            Action<string, string> callback = (response, cmdId) => received.Add(cmdId);

            publisher.RegisterCallback(callback);
            publisher.PublishResponse("r", "1");
            publisher.UnregisterCallback(callback);
            publisher.PublishResponse("r", "2");

            Assert.Equal(new[] { "1" }, received);
        }

        private sealed class NoMonitor : IResponsePublisherPerformanceMonitor
        {
            public void BeforeResponseHandled()
            {
            }

            public void AfterResponseHandled(Type responseType)
            {
            }
        }

        private sealed class NoDevFail : IDevFailService
        {
            public void FailIfNeeded(string shortErrorDescriptionWithoutDynamicInfo, Exception exception) => throw exception;

            public void FailIfNeeded(string shortErrorDescriptionWithoutDynamicInfo) => throw new InvalidOperationException(shortErrorDescriptionWithoutDynamicInfo);

            public void FailIfNeeded(Exception exception) => throw exception;
        }
    }
}
