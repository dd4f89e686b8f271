/*
 * Stores the last logged user's login and environment id, and whether that environment is custom,
 * as a root memento.
 */
using Common.Domain.Persistence;
using Core.Mapper;

namespace Common.Infrastructure.Persistence.Users {

  public class LastLoggedUserMemento : IRootMemento, IStorableMemento {
    public string LastLoggedLogin { get; set; }
    public string LastLoggedEnvironmentId { get; set; }
    public bool LastLoggedEnvironmentIsCustom { get; set; }
  }
}
