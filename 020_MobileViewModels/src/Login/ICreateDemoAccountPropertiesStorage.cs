/*
 * Storage type that adds no members to ICreateAccountPropertiesStorage.
 */
namespace Mobile.ViewModels.Login
{
    public interface ICreateDemoAccountPropertiesStorage : ICreateAccountPropertiesStorage
    {
    }
}
