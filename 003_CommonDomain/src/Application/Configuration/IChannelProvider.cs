/*
 * Returns a channel name that depends on the isCBot flag.
 */
namespace Common.Domain.Application.Configuration
{
    public interface IChannelProvider
    {
        string GetChannel(bool isCBot);
    }
}
