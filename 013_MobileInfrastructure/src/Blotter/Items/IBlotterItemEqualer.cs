/*
 * Contract that decides whether two blotter items count as equal.
 */
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
  public interface IBlotterItemEqualer
  {
    bool AreEqual(IBlotterItem x, IBlotterItem y);
  }
}
