/*
 * Supplies a default leverage as int?, so the value may be null.
 */
namespace Mobile.ViewModels.Login
{
    public interface ICreateAccountDefaultLeverageProvider
    {
        int? Leverage { get; }
    }
}
