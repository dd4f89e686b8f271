/*
 * Routes typed messages: Subscribe by message type, and Publish overloaded for UI-thread and
 * main-thread message kinds.
 */
using System;

namespace Mobile.ViewModels.Chart.ChartDispatcher
{
    public interface IChartMessageDispatcher
    {
        void Subscribe<TMessage>(Action<TMessage> callback);
        void Publish(IToUIThreadMessage message);
        void Publish(IToMainThreadMessage message);
    }
}
