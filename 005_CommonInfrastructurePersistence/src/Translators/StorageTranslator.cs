/*
 * Converts between raw stored dictionaries and typed mementoes using the identity map and the
 * class mapper. Restoring looks up the memento type by identity. It skips identities with no known
 * type or no registered class map. On a restore error it logs the raw storage and the exception,
 * calls the dev-fail service and skips the entry. Storing skips mementoes whose type has no class
 * map. Skipped entries are left out of the result dictionaries rather than stored as null.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Mapper;
using ILogger = Core.Framework.Extension.Application.Instrumentation.Log.ILogger;

namespace Common.Infrastructure.Persistence.Translators {

  [Export(InstanceKind.Single, typeof(IStorageTranslator))]
  public class StorageTranslator : IStorageTranslator {
    private readonly IClassMapper _classMapper;
    private readonly IDevFailService _devFailService;
    private readonly IMementoesIdentityMap _mementoesIdentityMap;

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(StorageTranslator));

    public StorageTranslator(IMementoesIdentityMap mementoesIdentityMap, IClassMapper classMapper, IDevFailService devFailService) {
      _mementoesIdentityMap = mementoesIdentityMap;
      _classMapper = classMapper;
      _devFailService = devFailService;
    }

    /// <summary>
    /// Result keys are the input identities unchanged. An entry whose translation gives null is
    /// dropped.
    /// </summary>
    public Dictionary<string, IStorableMemento> TranslateToMementoes(Dictionary<string, DynamicVariantType> storages) {
      var result = new Dictionary<string, IStorableMemento>();
      foreach (var kvp in storages) {
        string identity = kvp.Key;
        DynamicVariantType storage = kvp.Value;
        IStorableMemento memento = TryToTranslateToMemento(identity, storage);
        if (memento != null) {
          result.Add(identity, memento);
        }
      }
      return result;
    }

    public IStorableMemento TryToTranslateToMemento(string identity, DynamicVariantType storage) {
      // Unknown identities are skipped without logging, unlike identities with a known type but no
      // class map.
      if (!_mementoesIdentityMap.TryGetMementoType(identity, out System.Type mementoType)) {
        return null;
      }

      if (!_classMapper.CanMap(mementoType)) {
        _logger.Info("The ClassMap for memento {0} is not registered", mementoType.Name);
        return null;
      }

      try {
        // The cast sits inside the try, so a restored object that is not an IStorableMemento is
        // logged and skipped like any other restore error.
        return (IStorableMemento)_classMapper.Restore(mementoType, storage);
      } catch (Exception e) {
        _logger.Info("Dump storage");
        _logger.Info(storage.ToString());
        _logger.Error(e, $"Memento with id = {identity} was restored with exception:");
        // If the dev-fail service returns normally, the entry is skipped and translation goes on
        // with the rest.
        _devFailService.FailIfNeeded(e);
        return null;
      }
    }

    /// <summary>
    /// Keys are copied from the input and are not recomputed from each memento's type.
    /// </summary>
    public Dictionary<string, DynamicVariantType> TranslateToStorage(Dictionary<string, IStorableMemento> mementoes) {
      var result = new Dictionary<string, DynamicVariantType>();
      foreach (var kvp in mementoes) {
        var memento = kvp.Value;
        DynamicVariantType storage = TryTranslateToStorage(memento);
        if (storage != null) {
          result.Add(kvp.Key, storage);
        }
      }
      return result;
    }

    public DynamicVariantType TryTranslateToStorage(IStorableMemento memento) {
      System.Type mementoType = memento.GetType();
      if (!_classMapper.CanMap(mementoType)) {
        return null;
      }
      // The as-cast returns null if the mapper stores something other than a DynamicVariantType,
      // and TranslateToStorage then drops that entry.
      return _classMapper.Store(memento) as DynamicVariantType;
    }
  }
}
