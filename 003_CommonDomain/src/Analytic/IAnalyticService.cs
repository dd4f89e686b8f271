/*
 * Analytics sink: Initialize pairs with the awaitable Initialization task, Identify sends user
 * properties, and Track needs a non-null event.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Analytic.Events;

namespace Common.Domain.Analytic
{
    public interface IAnalyticService
    {
        Task Initialization { get; }

        void Initialize();

        void Identify(Dictionary<string, object> userProperties);

        void Reset();

        void Track([JetBrains.Annotations.NotNull] IAnalyticEvent analyticEvent);
    }
}
