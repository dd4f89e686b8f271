/*
 * Loads root mementos in the background and saves them back to per-identity storage. LoadAsync
 * runs one pool task that first migrates storages and then sets _storagesMigrated. After that it
 * drains the loading queue one item at a time, starting the next load when the previous one
 * finishes. GetMementoByType waits for migration, then reuses or starts a load task for the
 * identity, waits on it, and returns the kept instance or a newly created one. SaveAsync
 * translates a snapshot of kept mementos and writes each one, merging overlapping calls into extra
 * passes. _mementoes and _loadingTasks are only touched under _syncObject.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.Persistence;
using Common.Infrastructure.Persistence;
using Common.Infrastructure.Persistence.Initialization;
using Common.Infrastructure.Persistence.Translators;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;
using Core.Mapper;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Persistence.Migration;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
	[Export(InstanceKind.Single, typeof(IPersistenceService))]
	public sealed class PersistenceService : IPersistenceService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PersistenceService));

		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IMementoFileStorage _fileStorage;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IMementoesIdentityMap _mementoesIdentityMap;
		private readonly IMementoesLoadingQueue _mementoesLoadingQueue;
		private readonly IMementoFactory _mementoFactory;
		private readonly IPersistenceErrorService _persistenceErrorService;
		private readonly IMobileStorageMigrator _storageMigrator;
		private readonly IStorageTranslator _storageTranslator;
		private readonly ITaskFactory _taskFactory;
		private readonly ITaskSchedulersProvider _taskSchedulersProvider;
		/// <summary>
		/// Holds one task per identity ever scheduled; entries are never removed, so a repeated
		/// request reuses the finished task.
		/// </summary>
		private readonly Dictionary<string, Task<IRootMemento>> _loadingTasks = new Dictionary<string, Task<IRootMemento>>();
		/// <summary>
		/// Keyed by the runtime type of each kept memento, while lookups use the requested type, so
		/// the two must be the same type to match.
		/// </summary>
		private readonly Dictionary<Type, IRootMemento> _mementoes = new Dictionary<Type, IRootMemento>();
		/// <summary>
		/// Once set it stays set, releasing every later wait in GetMementoByType and saving.
		/// </summary>
		private readonly ManualResetEvent _storagesMigrated = new ManualResetEvent(false);
		private readonly object _syncObject = new object();
		/// <summary>
		/// Set by callers arriving during a running save, so that the running save does one more
		/// pass.
		/// </summary>
		private bool _additionalSaveRequested;
		private bool _loadStarted;
		/// <summary>
		/// Stays null until migration returns; until then TryGetStorage reads files directly.
		/// </summary>
		private Dictionary<string, DynamicVariantType> _migratedStorages;
		/// <summary>
		/// Non-null only while a save run is in progress; later callers await its task instead of
		/// starting their own run.
		/// </summary>
		private TaskCompletionSource<object> _saveOperationTaskCompletionSource;

		public PersistenceService(IMementoFileStorage mementoFileStorage, IMementoesIdentityMap mobileMementoesIdentityMap, IStorageTranslator storageTranslator,
		                          ITaskFactory taskFactory, ITaskSchedulersProvider taskSchedulersProvider, IMementoFactory mementoFactory, IMementoesLoadingQueue mementoesLoadingQueue,
		                          IMobileStorageMigrator mobileStorageMigrator, IPersistenceErrorService persistenceErrorService, IBuildConfiguration buildConfiguration,
		                          IMainThreadDispatcher mainThreadDispatcher)
		{
			_taskFactory = taskFactory;
			_fileStorage = mementoFileStorage;
			_storageTranslator = storageTranslator;
			_mementoFactory = mementoFactory;
			_mementoesIdentityMap = mobileMementoesIdentityMap;
			_mementoesLoadingQueue = mementoesLoadingQueue;
			_storageMigrator = mobileStorageMigrator;
			_persistenceErrorService = persistenceErrorService;
			_buildConfiguration = buildConfiguration;
			_mainThreadDispatcher = mainThreadDispatcher;
			_taskSchedulersProvider = taskSchedulersProvider;
		}

		public void LoadAsync()
		{
			// Only the first call starts loading; GetMementoByType throws until this has run.
			if (_loadStarted)
				return;

			_loadStarted = true;

			_logger.Info("Load");

			_taskFactory.StartNew(() =>
			                      {
				                      using (StartupPerformanceService.Instance.Measure($"{nameof(PersistenceService)}.{nameof(LoadAsync)}", PerformanceEventLevel.Info))
				                      {
					                      _logger.Info($"Load async");

					                      _migratedStorages = _storageMigrator.Migrate();

					                      // Set only after _migratedStorages is assigned, so any
					                      // thread released by the event sees the migrated map.
					                      _storagesMigrated.Set();

					                      ScheduleToLoadNextMemento();
				                      }
			                      }, _taskSchedulersProvider.ThreadPool);
		}

		/// <summary>
		/// For example, call A starts a run, and calls B and C arrive during its first
		/// SaveInternal. Both set the flag and await A's task. A then runs SaveInternal once more
		/// and completes them all with a single extra pass.
		/// </summary>
		public async Task SaveAsync()
		{
			_logger.Info("SaveAsync invoked");
			if (_saveOperationTaskCompletionSource != null)
			{
				_additionalSaveRequested = true;
				await _saveOperationTaskCompletionSource.Task;
			}
			else
			{
				_saveOperationTaskCompletionSource = new TaskCompletionSource<object>();
				try
				{
					await SaveInternal();
					while (_additionalSaveRequested)
					{
						_additionalSaveRequested = false;
						await SaveInternal();
					}
				}
				finally
				{
					// Runs even if a save threw, so waiting callers resume; they see a normal
					// completion, not the exception.
					_saveOperationTaskCompletionSource.SetResult(true);
					// Cleared so that the next call starts a new run.
					_saveOperationTaskCompletionSource = null;
				}
			}
		}

		/// <summary>
		///     Gets memento singleton instance by its type.
		///     Singleton is created on first request.
		/// </summary>
		/// <param name="mementoType">
		///     Type of memento (instance is its singleton).
		///     Memento type must have empty public constructor.
		/// </param>
		/// <returns>Instance of memento (real type of returned memento must correspondence with <paramref name="mementoType" />).</returns>
		/// <exception cref="InvalidCastException">
		///     <paramref name="mementoType" /> must be type that has <see cref="IRootMemento" />
		///     interface implementation
		///     and has empty public constructor
		/// </exception>
		public IRootMemento GetMementoByType(Type mementoType)
		{
			_logger.Info("Getting memento by type: " + mementoType.FullName);

			if (!_loadStarted)
				throw new InvalidOperationException("Attempt to get memento before Load invoked");

			// Blocks the calling thread until the load pass has finished migration.
			_storagesMigrated.WaitOne();

			IRootMemento memento = GetMemento(mementoType);
			_logger.Info("Memento obtained: " + mementoType.Name);
			return memento;
		}

		public TMemento GetMementoBy<TMemento>() where TMemento : IRootMemento, new()
		{
			return (TMemento)GetMementoByType(typeof(TMemento));
		}

		/// <summary>
		/// Monitor locks are re-entrant, so callers that already hold _syncObject can call this.
		/// </summary>
		private bool TryGetMemento(Type mementoType, [NotNullWhen(true)] out IRootMemento? memento)
		{
			lock (_syncObject)
			{
				if (_mementoes.TryGetValue(mementoType, out memento))
					return true;
			}

			memento = null;
			return false;
		}

		/// <summary>
		/// Only these exceptions are swallowed; any other propagates to SaveAsync. An IOException
		/// whose message contains "Disk full" is logged at info level, while other matching ones
		/// are also logged as errors; both show the error dialog.
		/// </summary>
		private async Task SaveInternal()
		{
			try
			{
				await SaveWithPossibleException();
			}
			catch (System.IO.IOException ioException) when (ioException.Message != null && ioException.Message.Contains("Disk full"))
			{
				HandleDiskFullException(ioException);
			}
			catch (System.IO.IOException ioException)
			{
				HandleExceptionOnSave(ioException);
			}
			catch (UnauthorizedAccessException unauthorizedAccessException)
			{
				HandleExceptionOnSave(unauthorizedAccessException);
			}
			catch (ArgumentException argumentException) when (argumentException.Message != null && argumentException.Message.Contains("numBytes/offset wrong"))
			{
				HandleExceptionOnSave(argumentException);
			}
		}

		private void HandleDiskFullException(System.IO.IOException exception)
		{
			_logger.Info(exception);
			_persistenceErrorService.ShowDialogIfNeeded();
		}

		private void HandleExceptionOnSave(Exception exception)
		{
			_logger.InfoException(exception, "Save failed. Please ensure you have enough free space and correct access rules on device storage.");

			_logger.Error("Save failed. Please ensure you have enough free space and correct access rules on device storage.");

			_persistenceErrorService.ShowDialogIfNeeded();
		}

		private async Task SaveWithPossibleException()
		{
			using (StartupPerformanceService.Instance.Measure($"{nameof(PersistenceService)}.Save", PerformanceEventLevel.Trace))
			{
			}

			// If LoadAsync has not run yet, saving waits here until it runs and migration
			// finishes.
			_storagesMigrated.WaitOne();

			KeyValuePair<Type, IRootMemento>[] mementoList;
			lock (_syncObject)
			{
				// Takes a snapshot under the lock so the awaits below run unlocked while loads may
				// keep adding mementos.
				mementoList = _mementoes.ToArray();
			}

			foreach (KeyValuePair<Type, IRootMemento> keyValuePair in mementoList)
			{
				string identity = _mementoesIdentityMap.GetMementoIdentity(keyValuePair.Key);
				IRootMemento memento = keyValuePair.Value;

				// Mementos that do not translate are skipped with a warning and are not written.
				DynamicVariantType storage = _storageTranslator.TryTranslateToStorage(memento);
				if (storage != null)
				{
					await _fileStorage.SaveAsync(identity, storage);
				}
				else
				{
					_logger.Warn($"Can not save memento: {memento.GetType()}, storage is null");
				}
			}
		}

		/// <summary>
		/// Chains background loads one at a time. The continuation runs whether the load task
		/// succeeded or faulted, so a failed load does not stop the chain.
		/// </summary>
		private void ScheduleToLoadNextMemento()
		{
			lock (_syncObject)
			{
				// Identities already taken by GetMemento were removed from the queue under this
				// same lock, so they are not scheduled twice.
				var item = _mementoesLoadingQueue.TryDequeue();
				if (item.HasValue)
				{
					// Background loads pass true so that a missing memento is still created when
					// its storage is absent.
					ScheduleToLoadMemento(item.GetValueOrDefault(), true).ContinueWith(t => ScheduleToLoadNextMemento());
					return;
				}

				_logger.Info("All mementoes loaded");
			}
		}

		private Task<IRootMemento> ScheduleToLoadMemento(MementoQueueItem item, bool mustCreateMissingMemento)
		{
			Task<IRootMemento> task = _taskFactory.StartNew(() => TryLoadAndKeepMemento(item, mustCreateMissingMemento), CancellationToken.None, _taskSchedulersProvider.ThreadPool);
			// Dictionary.Add throws on a repeated identity; both callers hold _syncObject here and
			// check the queue or map first.
			_loadingTasks.Add(item.Identity, task);
			return task;
		}

		/// <summary>
		/// Storage found and translated: the memento is kept and returned. No storage with
		/// mustCreateMissingMemento: creation is queued on the main thread and null is returned at
		/// once. No storage otherwise: null, and GetMemento creates the memento itself.
		/// </summary>
		private IRootMemento? TryLoadAndKeepMemento(MementoQueueItem item, bool mustCreateMissingMemento)
		{
			IRootMemento? memento = null;
			string mementoIdentity = item.Identity;
			_logger.Info("Loading memento with identity: " + mementoIdentity);

			DynamicVariantType storage = TryGetStorage(mementoIdentity);
			if (storage != null)
			{
				if (_buildConfiguration.ShowTestTools)
				{
					_logger.Info($"Memento content of type `{mementoIdentity}`:\n{storage}");
				}

				// The translator may return null, in which case nothing is kept and null is
				// returned.
				memento = (IRootMemento)_storageTranslator.TryToTranslateToMemento(mementoIdentity, storage);
				if (memento != null)
				{
					KeepMemento(memento);
				}
			}
			else if (mustCreateMissingMemento)
			{
				// Not awaited, so the load task can finish before the created memento is kept.
				_mainThreadDispatcher.ExecuteAsync(() => TryCreateMissingMemento(item.Type), DispatcherPriority.Low, PublicCancellationToken.None);
			}

			_logger.Info($"Loaded memento with identity: {item}");
			return memento;
		}

		private void TryCreateMissingMemento(Type mementoType)
		{
			lock (_syncObject)
			{
				// GetMemento may already have created this type while the work was queued;
				// skipping it avoids the duplicate-key throw in KeepMemento.
				if (TryGetMemento(mementoType, out _))
					return;

				var memento = (IRootMemento)_mementoFactory.Create(mementoType);
				KeepMemento(memento);
			}
		}

		private DynamicVariantType TryGetStorage(string identity)
		{
			// Migrated storages take precedence over files for identities that migration loaded.
			if (_migratedStorages != null && _migratedStorages.TryGetValue(identity, out DynamicVariantType defaultStorage))
				return defaultStorage;

			return _fileStorage.TryLoad(identity);
		}

		private void KeepMemento(IRootMemento memento)
		{
			Type mementoType = memento.GetType();

			lock (_syncObject)
			{
				// Add throws if this type is already kept, which is why the create paths check
				// TryGetMemento under this lock first.
				_mementoes.Add(mementoType, memento);
			}
		}

		private IRootMemento GetMemento(Type mementoType)
		{
			using (StartupPerformanceService.Instance.Measure("GetMemento " + mementoType.Name))
			{
				string mementoIdentity = _mementoesIdentityMap.GetMementoIdentity(mementoType);
				Task<IRootMemento> loadingTask;
				lock (_syncObject)
				{
					if (!_loadingTasks.TryGetValue(mementoIdentity, out loadingTask))
					{
						_logger.Info("Memento was not loaded yet: " + mementoType.Name);

						// Load itself will not start new prioritised loading
						_mementoesLoadingQueue.Remove(mementoIdentity);
						// Passes false because this method creates a missing memento itself below
						// instead of dispatching to the main thread.
						loadingTask = ScheduleToLoadMemento(new MementoQueueItem(mementoIdentity, mementoType), false);
					}
				}

				// The wait happens outside the lock because the load task needs _syncObject in
				// KeepMemento to finish. Wait rethrows a faulted load as an AggregateException.
				if (!loadingTask.IsCompleted)
				{
					using (StartupPerformanceService.Instance.Measure($"Wait for loading: {mementoType.Name}", PerformanceEventLevel.Trace))
					{
						// Wait for memento loading if needed. Inside of using block for measure memento waiting.
						loadingTask.Wait();
						_logger.Info(mementoType.Name + " loaded");
					}
				}

				lock (_syncObject)
				{
					// If the load kept nothing, a fresh instance is created and kept under the
					// same lock, so concurrent callers end with one instance.
					if (TryGetMemento(mementoType, out var memento))
						return memento;

					memento = (IRootMemento)_mementoFactory.Create(mementoType);
					KeepMemento(memento);
					return memento;
				}
			}
		}
	}
}
