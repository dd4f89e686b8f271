/*
 * Initialization contract in the blotter namespace, with a single Initialize method.
 */
namespace Mobile.Infrastructure.Blotter.Initialize
{
  public interface IAppInitializationService
  {
    void Initialize();
  }
}
