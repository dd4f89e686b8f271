/*
 * Stores each memento identity in its own file, named by the identity, inside the settings
 * directory. TryLoad reads that file and returns only the entry keyed by the identity. SaveAsync
 * writes a one-entry map under the same key, and Remove deletes the file. The settings directory
 * is asked for on every call instead of being held.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.FileManagement;
using Core.Mapper;
using Mobile.Domain.FileManagement;
using IFileStorage=Common.Infrastructure.Persistence.IFileStorage;

namespace Mobile.Infrastructure.Persistence.PersistenceService
{
	[Export(InstanceKind.Single, typeof(IMementoFileStorage))]
	public class MementoFileStorage : IMementoFileStorage
	{
		private readonly IFileService _fileService;
		private readonly IFileStorage _fileStorage;
		private readonly IMobileSettingsPathService _mobileSettingsPathService;

		public MementoFileStorage(IFactory<IFileStorage> fileStorageFactory, IMobileSettingsPathService mobileSettingsPathService, IFileService fileService)
		{
			_mobileSettingsPathService = mobileSettingsPathService;
			_fileService = fileService;

			// The file storage is created once here and used for the lifetime of this single
			// exported instance.
			_fileStorage = fileStorageFactory.Create();
		}

		public DynamicVariantType TryLoad(string identity)
		{
			string settingsFilePath = GetSettingsFilePath(identity);
			// Returns the value's default, null, when the loaded file has no entry for this
			// identity.
			_fileStorage.LoadStorageFrom(settingsFilePath).Storage.TryGetValue(identity, out DynamicVariantType mementoStorage);
			return mementoStorage;
		}

		public Task SaveAsync(string identity, DynamicVariantType storage)
		{
			string settingsFilePath = GetSettingsFilePath(identity);
			// Wraps the single storage in a map keyed by its identity, matching the shape TryLoad
			// reads back.
			var storages = new Dictionary<string, DynamicVariantType>
			               {
				               { identity, storage }
			               };
			return _fileStorage.SaveStorageToFile(settingsFilePath, storages);
		}

		public void Remove(string identity)
		{
			string settingsFilePath = GetSettingsFilePath(identity);
			_fileService.DeleteFile(settingsFilePath);
		}

		private string GetSettingsFilePath(string identity)
		{
			return Path.Combine(GetDirectory(), identity);
		}

		private string GetDirectory()
		{
			// Asked for on every operation, so a directory that has not been created yet is
			// handled by the path service each time.
			return _mobileSettingsPathService.GetOrCreateSettingsDirectory();
		}
	}
}
