/*
 * Generic map for any memento type derived from LastLoggedUserMemento that has a parameterless
 * constructor, covering the last login, the environment id and the custom-environment flag.
 */
using Common.Infrastructure.Persistence.Users;
using Core.Mapper.Configuration;

namespace Common.Infrastructure.Persistence.Mappings
{
  public class LastLoggedUserMementoMap<TMemento> : ClassMap<TMemento>
    where TMemento : LastLoggedUserMemento, new()
  {
    public LastLoggedUserMementoMap()
    {
      Map("LastLoggedLogin", _ => _.LastLoggedLogin, (objectToMap, value) => objectToMap.LastLoggedLogin = value);
      // The mapped name lacks the Id suffix that the property carries.
      Map("LastLoggedEnvironment", _ => _.LastLoggedEnvironmentId, (objectToMap, value) => objectToMap.LastLoggedEnvironmentId = value);
      Map("LastLoggedEnvironmentIsCustom", _ => _.LastLoggedEnvironmentIsCustom, (objectToMap, value) => objectToMap.LastLoggedEnvironmentIsCustom = value);
    }
  }
}
