/*
 * Default leverage provider type adding nothing to its base interface.
 */
namespace Mobile.ViewModels.Login.Demo
{
    public interface ICreateDemoAccountDefaultLeverageProvider : ICreateAccountDefaultLeverageProvider
    {
    }
}
