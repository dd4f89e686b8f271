/*
 * Contract for supplying migration actions over the storage collection, keyed by script version.
 */
using System;
using System.Collections.Generic;

namespace Common.Infrastructure.Persistence
{
  public interface IMigrationScriptsProvider
  {
    Dictionary<ScriptVersion, Action<IStorageCollection>> GetScripts();
  }
}
