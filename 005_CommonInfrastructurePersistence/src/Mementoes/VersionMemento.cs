/*
 * Holds the storage version as an older combined number, and also as nullable major, minor and
 * script number parts.
 */
using Common.Domain.Persistence;

namespace Common.Infrastructure.Persistence.Mementoes {

  public class VersionMemento : IRootMemento, IStorableMemento {
    [System.Obsolete("Use Major + Minor + ScriptNumber combination")]
    public int Number { get; set; }

    public int? Major { get; set; }
    public int? Minor { get; set; }
    public int? ScriptNumber { get; set; }
  }
}
