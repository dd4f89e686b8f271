/*
 * Builds a send-email value source for one ICIdEmailAlert.
 */
using Common.Domain.CId.EmailAlerts;

namespace Mobile.Domain.EmailAlerts
{
    public interface ISendEmailValueSourceFactory
    {
        ISendEmailValueSource Create(ICIdEmailAlert alert);
    }
}
