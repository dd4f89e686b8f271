/*
 * Separate ICreateAccountPropertiesStorage type with no members of its own.
 */
namespace Mobile.ViewModels.Login
{
    public interface ICreateLiveAccountPropertiesStorage : ICreateAccountPropertiesStorage
    {
    }
}
