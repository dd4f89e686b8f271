/*
 * Contract for a blotter item controller, with a single Initialize method.
 */
namespace Mobile.Infrastructure.Blotter.Items
{
  public interface IBlotterItemController
  {
    void Initialize();
  }
}
