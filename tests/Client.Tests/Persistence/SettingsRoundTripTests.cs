/*
 * Runs application settings through the real persistence chain in a fresh temporary folder.
 * Mementoes are translated into storage dictionaries, written to a file with BinaryFormatter, read
 * back and translated again. The migrator stamps a version record on a new collection, and single
 * migration scripts reshape raw storages. The constructor builds one translator and one file
 * storage per test, and the local map module, identity map and two no-op scripts decide which
 * mementoes and versions exist. Dispose deletes the folder after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using Client.Tests.Support;
using Common.Domain.Persistence;
using Common.Infrastructure.Persistence;
using Common.Infrastructure.Persistence.Mappings;
using Common.Infrastructure.Persistence.Mementoes;
using Common.Infrastructure.Persistence.Translators;
using Common.Infrastructure.Persistence.Users;
using Common.Infrastructure.Server.CId;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.FileManagement;
using Core.Mapper;
using Core.Mapper.Configuration;
using Core.Mapper.Mappers;
using Common.Domain.TrendBars;
using Mobile.Domain;
using Mobile.Domain.Drawings.Beam;
using Mobile.Infrastructure.Persistence.Migration.Migrations;
using Xunit;

namespace Client.Tests.Persistence
{
    /// <summary>
    /// xUnit creates a new instance for each test and disposes it afterwards, so every test gets
    /// its own folder and maps.
    /// </summary>
    public class SettingsRoundTripTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps tests that run at the same time out of each other's files.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "client-tests-" + Guid.NewGuid().ToString("N"));
        private readonly IdentityMap _identityMap = new IdentityMap();
        private readonly StorageTranslator _translator;
        private readonly FileStorage _fileStorage;

        public SettingsRoundTripTests()
        {
            Directory.CreateDirectory(_directory);
            var mapContainer = new MapContainer();
            mapContainer.RegisterModule<CommonPCLMapModule>();
            mapContainer.RegisterModule<UserMapModule>();
            var classMapper = new ClassMapper(new MapperRegistry(mapContainer), new ObjectStorageFactory());
            // ThrowingDevFailService rethrows every reported failure, so a mapping error fails the
            // test and is not silently skipped.
            _translator = new StorageTranslator(_identityMap, classMapper, new ThrowingDevFailService());
            _fileStorage = new FileStorage(new FileService(new ReadWriteFileService()), new BinaryPersistenceFormatter());
        }

        public void Dispose()
        {
            Directory.Delete(_directory, true);
        }

        [Fact]
        public async Task Settings_SavedToFileAndReadBack_AreTheSame_AndTheStampedVersionIsCurrent()
        {
            var path = Path.Combine(_directory, "settings");
            var collection = new StorageCollection();
            // The migrator and the translator share the identity map, so the version record it
            // writes is restored under the "Version" identity.
            var migrator = new StorageMigrator(new Scripts(), new StorageVersionProvider(_identityMap), _identityMap);
            // A fresh collection has no version record: it is stamped with the newest script version.
            Assert.Equal(MigrationResult.Actual, migrator.MigrateStorage(collection));

            var mementoes = new Dictionary<string, IStorableMemento>
            {
                ["LastLoggedUser"] = new LastLoggedUserMemento { LastLoggedLogin = "trader@example.com", LastLoggedEnvironmentId = "live-7", LastLoggedEnvironmentIsCustom = true },
                ["HubConnectionConfigurationMemento"] = new HubConnectionConfigurationMemento
                {
                    UseProxyList = false,
                    CustomHubSettings = new CustomHubSettingsMemento { ProxyAddress = "proxy.example.com", ProxyPort = 5035, SSOUrl = "https://sso.example.com/" }
                }
            };
            // The stamped version storage is merged in beside the translated mementoes; Add would
            // throw on a clash, which cannot happen because the mementoes have no "Version" key.
            var storages = _translator.TranslateToStorage(mementoes);
            foreach (var pair in collection.LoadedStorages)
                storages.Add(pair.Key, pair.Value);
            await _fileStorage.SaveStorageToFile(path, storages);

            // LoadStorageFrom is called directly on the save result, with no await, so its result
            // is read at once.
            var loaded = _fileStorage.LoadStorageFrom(path);

            Assert.True(loaded.IsStorageDecryptable);
            // The stored key, not the property name, holds the environment id.
            Assert.Equal("live-7", loaded.Storage["LastLoggedUser"]["LastLoggedEnvironment"]);
            var restored = _translator.TranslateToMementoes(loaded.Storage);
            var user = Assert.IsType<LastLoggedUserMemento>(restored["LastLoggedUser"]);
            Assert.Equal(("trader@example.com", "live-7", true), (user.LastLoggedLogin, user.LastLoggedEnvironmentId, user.LastLoggedEnvironmentIsCustom));
            var hub = Assert.IsType<HubConnectionConfigurationMemento>(restored["HubConnectionConfigurationMemento"]);
            Assert.False(hub.UseProxyList);
            Assert.Equal(("proxy.example.com", 5035, "https://sso.example.com/"), (hub.CustomHubSettings.ProxyAddress, hub.CustomHubSettings.ProxyPort, hub.CustomHubSettings.SSOUrl));
            var version = Assert.IsType<VersionMemento>(restored["Version"]);
            // The expected version numbers come from the newest script, 1.2.3, with Number 10203
            // stored beside the parts.
            Assert.Equal((10203, 1, 2, 3), (version.Number, version.Major, version.Minor, version.ScriptNumber));

            // The loaded storages are copied into a new collection, so the migrator checks only
            // the version that came back from disk.
            var reloadedCollection = new StorageCollection();
            foreach (var pair in loaded.Storage)
                reloadedCollection[pair.Key] = pair.Value;
            // A record that is already up to date also migrates to Actual.
            Assert.Equal(MigrationResult.Actual, migrator.MigrateStorage(reloadedCollection));
        }

        [Fact]
        public void LoadStorageFrom_MissingFileGivesEmptySettings_DamagedFileGivesEmptySettings()
        {
            // A missing file and a three-byte file that is not a serialized graph both load
            // without throwing, as empty settings that still count as decryptable.
            var missing = _fileStorage.LoadStorageFrom(Path.Combine(_directory, "missing"));
            var damagedPath = Path.Combine(_directory, "damaged");
            File.WriteAllBytes(damagedPath, new byte[] { 1, 2, 3 });
            var damaged = _fileStorage.LoadStorageFrom(damagedPath);

            Assert.True(missing.IsStorageDecryptable);
            Assert.Empty(missing.Storage);
            Assert.True(damaged.IsStorageDecryptable);
            Assert.Empty(damaged.Storage);
        }

        [Fact]
        public void Migrations_ExtractTheFramePeriod_FillRetracementLevels_AndARayKeepsItsInstanceId()
        {
            // The drawing has only a Type, so its Levels must be created by the Fibonacci script
            // and cannot come from the input.
            var collection = new StorageCollection
            {
                ["ChartSettingsServiceMemento"] = new DynamicVariantType { { "TimeFrame", (int)TimeFrame.Hour } },
                ["AllDrawingsMemento"] = new DynamicVariantType { { "Drawings", new List<DynamicVariantType> { new DynamicVariantType { { "Type", "FibonacciRetracementMemento" } } } } }
            };

            // The three scripts are called directly on the collection, in this order, without the
            // migrator or a version check.
            Script31003.UpdateChartSettingsServiceMemento(collection);
            Script31104.ExtractMobileChartFramePeriodMemento(collection);
            Script3202.AddLevelsForFibonacciRetracement(collection);

            Assert.Equal((int)TimeFrame.Hour, collection["MobileChartFramePeriodMemento"]["TimeFrame"]);
            var levels = (List<DynamicVariantType>)((List<DynamicVariantType>)collection["AllDrawingsMemento"]["Drawings"])[0]["Levels"];
            // Index 3 of the filled levels is expected to be the .382 level.
            Assert.Equal(.382, levels[3]["Percentage"]);

            // A second mapper is built with the mobile domain module, because the ray memento's
            // map is not in the user module.
            var mapContainer = new MapContainer();
            mapContainer.RegisterModule<CommonPCLMapModule>();
            mapContainer.RegisterModule<MobileDomainMapModule>();
            var classMapper = new ClassMapper(new MapperRegistry(mapContainer), new ObjectStorageFactory());
            var ray = new RayMemento { InstanceId = "ray-1" };
            Assert.Equal("ray-1", ((RayMemento)classMapper.Restore(typeof(RayMemento), classMapper.Store(ray))).InstanceId);
        }

        /// <summary>
        /// Registers the version and last-logged-user maps that the translator needs beside the
        /// common module.
        /// </summary>
        private class UserMapModule : MapModule
        {
            public UserMapModule()
            {
                Register(() => new VersionMementoMap());
                Register(() => new LastLoggedUserMementoMap<LastLoggedUserMemento>());
            }
        }

        /// <summary>
        /// The application's formatter writes the same BinaryFormatter graph.
        /// </summary>
        private class BinaryPersistenceFormatter : IPersistenceFormatter
        {
            /// <summary>
            /// The whole dictionary graph is written in one BinaryFormatter call, so the file holds
            /// exactly one serialized object.
            /// </summary>
            public void Serialize(Dictionary<string, DynamicVariantType> storage, Stream memoryStream)
            {
                new BinaryFormatter().Serialize(memoryStream, storage);
            }

            /// <summary>
            /// Bytes that are not such a graph make Deserialize throw; the damaged-file test shows
            /// that LoadStorageFrom still returns empty settings.
            /// </summary>
            public Dictionary<string, DynamicVariantType> Deserialize(Stream stream)
            {
                return (Dictionary<string, DynamicVariantType>)new BinaryFormatter().Deserialize(stream);
            }
        }

        private class Scripts : IMigrationScriptsProvider
        {
            /// <summary>
            /// Both scripts do nothing; only their versions matter, and the highest one, 1.2.3, is
            /// the version stamped on a fresh collection.
            /// </summary>
            public Dictionary<ScriptVersion, Action<IStorageCollection>> GetScripts()
            {
                return new Dictionary<ScriptVersion, Action<IStorageCollection>>
                {
                    [ScriptVersion.BuildFrom(1, 0, 1)] = _ => { },
                    [ScriptVersion.BuildFrom(1, 2, 3)] = _ => { }
                };
            }
        }

        private class StorageCollection : IStorageCollection
        {
            public Dictionary<string, DynamicVariantType> LoadedStorages { get; } = new Dictionary<string, DynamicVariantType>();

            public DynamicVariantType this[string identity]
            {
                // An unknown identity reads as null instead of throwing; the setter adds or
                // overwrites.
                get => LoadedStorages.TryGetValue(identity, out var storage) ? storage : null;
                set => LoadedStorages[identity] = value;
            }

            public bool Contains(string identity) => LoadedStorages.ContainsKey(identity);

            public void Remove(string identity) => LoadedStorages.Remove(identity);

            public bool TryGetStorage(string identity, out DynamicVariantType storage) => LoadedStorages.TryGetValue(identity, out storage);
        }

        private class IdentityMap : IMementoesIdentityMap
        {
            /// <summary>
            /// Only these three identities can be translated; any other key in a storage has no
            /// memento type.
            /// </summary>
            private readonly Dictionary<string, Type> _types = new Dictionary<string, Type>
            {
                ["Version"] = typeof(VersionMemento),
                ["LastLoggedUser"] = typeof(LastLoggedUserMemento),
                ["HubConnectionConfigurationMemento"] = typeof(HubConnectionConfigurationMemento)
            };

            public IEnumerable<KeyValuePair<string, Type>> AllRootMementoes => _types;

            public bool TryGetMementoType(string identity, out Type type) => _types.TryGetValue(identity, out type);

            public bool TryGetMementoIdentity(Type type, out string identity)
            {
                // For a missing type, FirstOrDefault returns a default pair whose Key is null,
                // which turns the lookup into false.
                identity = _types.FirstOrDefault(pair => pair.Value == type).Key;
                return identity != null;
            }

            /// <summary>
            /// Unlike the Try form, this throws for an unregistered type.
            /// </summary>
            public string GetMementoIdentity(Type type) => TryGetMementoIdentity(type, out var identity) ? identity : throw new KeyNotFoundException(type.Name);

            /// <summary>
            /// The dictionary indexer throws KeyNotFoundException for an unknown identity.
            /// </summary>
            public Type GetMementoType(string identity) => _types[identity];
        }

    }
}
