/*
 * Returns one fixed channel string, whatever the isCBot argument is.
 */
using Common.Domain.Application.Configuration;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    [UsedImplicitly]
    class DroidChannelProvider : IChannelProvider
    {
        public string GetChannel(bool isCBot)
        {
            return "cTrader 2 Android";
        }
    }
}
