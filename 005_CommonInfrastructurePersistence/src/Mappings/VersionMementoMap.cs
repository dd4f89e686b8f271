/*
 * Maps a version memento's Number, Major, Minor and ScriptNumber fields to mapper entries of the
 * same names, one plain value each.
 */
using Common.Infrastructure.Persistence.Mementoes;
using Core.Mapper.Configuration;

namespace Common.Infrastructure.Persistence.Mappings
{
  public class VersionMementoMap : ClassMap<VersionMemento>
  {
    public VersionMementoMap()
    {
      Map("Number", _ => _.Number, (memento, value) => memento.Number = value);
      Map("Major", _ => _.Major, (memento, value) => memento.Major = value);
      Map("Minor", _ => _.Minor, (memento, value) => memento.Minor = value);
      Map("ScriptNumber", _ => _.ScriptNumber, (memento, value) => memento.ScriptNumber = value);
    }
  }
}
