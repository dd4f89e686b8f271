/*
 * Default leverage provider type with no members beyond its base.
 */
namespace Mobile.ViewModels.Login.Live
{
    public interface ICreateLiveAccountDefaultLeverageProvider : ICreateAccountDefaultLeverageProvider
    {
    }
}
