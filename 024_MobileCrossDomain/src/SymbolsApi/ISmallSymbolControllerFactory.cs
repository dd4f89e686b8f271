/*
 * Creates the subscription and info controllers, each working over the symbol storage it is given.
 */
namespace Mobile.CrossDomain.SymbolsApi
{
    public interface ISmallSymbolControllerFactory
    {
        ISmallSymbolSubscriptionController CreateSubscriptionController(ISmallSymbolStorage storage);
        ISmallSymbolInfoController CreateInfoController(ISmallSymbolStorage storage);
    }
}
