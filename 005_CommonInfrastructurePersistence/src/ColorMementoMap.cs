using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Common.Infrastructure.Persistence {

  /// <summary>
  /// A colour is stored as four separate parts; the migration scripts write the same four keys.
  /// </summary>
  public class ColorMementoMap : ClassMap<ColorMemento> {
    public ColorMementoMap() {
      Map("Alpha", _ => _.Alpha, (memento, value) => memento.Alpha = value);
      Map("Red", _ => _.Red, (memento, value) => memento.Red = value);
      Map("Green", _ => _.Green, (memento, value) => memento.Green = value);
      Map("Blue", _ => _.Blue, (memento, value) => memento.Blue = value);
    }
  }
}
