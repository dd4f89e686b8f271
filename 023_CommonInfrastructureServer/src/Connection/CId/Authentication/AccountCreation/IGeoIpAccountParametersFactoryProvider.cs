/*
 * Hands out separate geo-IP parameter factories for demo and live accounts.
 */
namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;

public interface IGeoIpAccountParametersFactoryProvider
{
    IGeoIpAccountParametersFactory GetDemo();
    IGeoIpAccountParametersFactory GetLive();
}
