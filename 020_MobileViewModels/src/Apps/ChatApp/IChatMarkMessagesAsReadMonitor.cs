/*
 * Adds no members; implementers only promise disposal, so holders must dispose them.
 */
using System;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public interface IChatMarkMessagesAsReadMonitor : IDisposable
    {
    }
}
