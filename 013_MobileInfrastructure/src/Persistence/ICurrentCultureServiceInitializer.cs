/*
 * Initializes the current culture service with one parameterless call.
 */
namespace Mobile.Infrastructure.Persistence
{
    public interface ICurrentCultureServiceInitializer
    {
        void Initialize();
    }
}
