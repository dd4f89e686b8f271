/*
 * Merges every partial initializer map passed to the constructor into one dictionary keyed by
 * memento type. A lookup calls the stored factory, or returns null when the type has no entry;
 * MementoFactory then skips initialization.
 */
using Core.Container.Attributes;
using System;
using System.Collections.Generic;

namespace Common.Infrastructure.Persistence.Initialization
{
  [Export(InstanceKind.Single, typeof(IMementoInitializersMap))]
  public class MementoInitializersMapAggregator : IMementoInitializersMap
  {
    public MementoInitializersMapAggregator(IEnumerable<IMementoInitializersPartialMap> partialMaps)
    {
      InitializersByType = new Dictionary<Type, Func<IMementoInitializer>>();
      foreach (IMementoInitializersPartialMap partialMap in partialMaps)
      {
        foreach (KeyValuePair<Type, Func<IMementoInitializer>> kvp in partialMap.InitializersByType)
        {
          // Dictionary.Add throws if two partial maps register the same memento type, so
          // construction fails on duplicates.
          InitializersByType.Add(kvp.Key, kvp.Value);
        }
      }
    }

    private Dictionary<Type, Func<IMementoInitializer>> InitializersByType { get; }

    public IMementoInitializer TryGetInitializerByMementoType( Type type )
    {
      if (!InitializersByType.TryGetValue(type, out var initializerFactory))
      {
        return null;
      }
      return initializerFactory();
    }
  }
}
