/*
 * Runs the shared storage migrator over the mobile storage collection and returns the storages the
 * collection loaded or received during that run. The result comes straight from the collection's
 * cache, so it can include null entries for identities that had no stored data.
 */
using System.Collections.Generic;
using Common.Infrastructure.Persistence;
using Core.Container.Attributes;
using Core.Mapper;

namespace Mobile.Infrastructure.Persistence.Migration
{
	[Export(InstanceKind.PerDependency, typeof(IMobileStorageMigrator))]
	public class MobileStorageMigrator : IMobileStorageMigrator
	{
		private readonly IStorageMigrator _storageMigrator;
		private readonly IStorageCollection _mobileStorageCollection;

		public MobileStorageMigrator(IStorageMigrator storageMigrator, IStorageCollection mobileStorageCollection)
		{
			_storageMigrator = storageMigrator;
			_mobileStorageCollection = mobileStorageCollection;
		}

		public Dictionary<string, DynamicVariantType> Migrate()
		{
			_storageMigrator.MigrateStorage(_mobileStorageCollection);
			return _mobileStorageCollection.LoadedStorages;
		}
	}
}
