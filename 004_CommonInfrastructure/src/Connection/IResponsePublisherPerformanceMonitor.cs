/*
 * Brackets the handling of one response: call Before first, then After with the response's type.
 */
namespace Common.Infrastructure.Connection
{
    using System;

    public interface IResponsePublisherPerformanceMonitor
    {
        void BeforeResponseHandled();

        void AfterResponseHandled(Type responseType);
    }
}
