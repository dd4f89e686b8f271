/*
 * Contract with one method that shows a persistence error dialog when needed.
 */
namespace Mobile.Infrastructure.Application
{
  public interface IPersistenceErrorService
  {
    void ShowDialogIfNeeded();
  }
}
