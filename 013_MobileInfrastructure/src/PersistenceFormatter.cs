/*
 * Writes and reads the persisted key-value store as a BinaryFormatter stream of a dictionary from
 * string keys to DynamicVariantType values. Writing uses default type binding. Reading goes
 * through a nested binder that rewrites older type and assembly names onto current types, so
 * stores saved under older names still load. Deserialize accepts either the typed dictionary or a
 * dictionary of objects whose values it casts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Common.Domain.TrendBars;
using Common.Domain.ValueSources;
using Common.Infrastructure.Persistence;
using Core.Mapper;

namespace Mobile.Infrastructure
{
	public class PersistenceFormatter : IPersistenceFormatter
	{
		public void Serialize(Dictionary<string, DynamicVariantType> storage, Stream memoryStream)
		{
			var binaryFormatter = new BinaryFormatter();
			binaryFormatter.Serialize(memoryStream, storage);
		}

		/// <summary>
		/// Throws if the stream holds neither dictionary shape; in the object form, a value that is
		/// not a DynamicVariantType throws InvalidCastException during the copy.
		/// </summary>
		public Dictionary<string, DynamicVariantType> Deserialize(Stream stream)
		{
			var binaryFormatter = new BinaryFormatter {Binder = new PersistenceDeserializationBinder()};
			var deserializedObject = binaryFormatter.Deserialize(stream);

			if (deserializedObject is Dictionary<string, DynamicVariantType>)
				return (Dictionary<string, DynamicVariantType>) deserializedObject;
			return ((Dictionary<string, object>) deserializedObject).ToDictionary(pair => pair.Key,
				pair => (DynamicVariantType) pair.Value);
		}

		/// <summary>
		/// A non-null type returned from BindToType overrides the lookup, while null hands the name
		/// back to BinaryFormatter's own binding.
		/// </summary>
		private class PersistenceDeserializationBinder : SerializationBinder
		{
			private readonly string[] _obsoleteDynamicVariantTypeNames =
			{
				"cTrader.Common.Infrastructure.PersistingMechanism.DynamicVariantType," +
				"cTrader.Common.Infrastructure" + ",Version=1.0.0.0" + ",Culture=neutral" + ",PublicKeyToken=null",
				"Mapper.PCL.DynamicVariantType," + "Mapper.PCL" + ",Version=1.0.0.0" + ",Culture=neutral" + ",PublicKeyToken=null",
				"Mapper.PCL.DynamicVariantType," + "Mapper.PCL" + ",Version=1.0.0.0" + ",Culture=neutral" + ",PublicKeyToken=" +
				"3499da3018340880"
			};

			private readonly string[] _obsoleteObjectStorageNames =
			{
				"Mapper.IObjectStorage," + "Mapper" + ",Version=1.0.0.0" + ",Culture=neutral" + ",PublicKeyToken=null",
				"Mapper.PCL.IObjectStorage," + "Mapper.PCL" + ",Version=1.0.0.0" + ",Culture=neutral" + ",PublicKeyToken=null",
				"Mapper.PCL.IObjectStorage," + "Mapper.PCL" + ",Version=1.0.0.0" + ",Culture=neutral" + ",PublicKeyToken=" +
				"3499da3018340880"
			};

			/// <summary>
			/// Set once in the static constructor, these current assembly-qualified names replace
			/// any matching old name.
			/// </summary>
			private static readonly string _objectStorageActualAssemblyName;
			private static readonly string _dynamicVariantTypeActualAssemblyName;

			static PersistenceDeserializationBinder()
			{
				_objectStorageActualAssemblyName = typeof (IObjectStorage).AssemblyQualifiedName;
				_dynamicVariantTypeActualAssemblyName = typeof (DynamicVariantType).AssemblyQualifiedName;
			}

			public override Type BindToType(string assemblyName, string typeName)
			{
				// The suffix checks ignore the assembly, so a name in any namespace that ends with
				// one of these suffixes binds straight to the current type.
				if (typeName.EndsWith(".VariantType"))
					return typeof (DynamicVariantType);
				if (typeName.EndsWith(".DynamicVariantType"))
					return typeof (DynamicVariantType);
				if (typeName.EndsWith(".IObjectStorage"))
					return typeof (IObjectStorage);
				if (typeName.EndsWith(".TrendBars.TimeFrame"))
					return typeof (TimeFrame);

				typeName = typeName.Replace(" ", string.Empty);

				var returnTypeName = typeName;

				foreach (var obsoleteStorage in _obsoleteObjectStorageNames)
					returnTypeName = returnTypeName.Replace(obsoleteStorage, _objectStorageActualAssemblyName);
				foreach (var obsoleteVariant in _obsoleteDynamicVariantTypeNames)
					returnTypeName = returnTypeName.Replace(obsoleteVariant, _dynamicVariantTypeActualAssemblyName);

				// patch names 
				returnTypeName = returnTypeName.Replace("Core.Mapper.PCL", "Core.Mapper");
				returnTypeName = returnTypeName.Replace("Common.Domain.PCL", "Common.Domain");
				returnTypeName = returnTypeName.Replace("Common.ViewModels.PCL", "Common.ViewModels");
				returnTypeName = returnTypeName.Replace("Common.Infrastructure.PCL", "Common.Infrastructure");
				returnTypeName = returnTypeName.Replace("Common.Infrastructure.Persistence.PCL", "Common.Infrastructure.Persistence");
				returnTypeName = returnTypeName.Replace("cTrader.Infrastructure.PCL", "Common.Infrastructure.Server");

				// The comparison is against the space-stripped name, so only a real rename counts,
				// and the rewritten name must then resolve because throwOnError is true.
				if (returnTypeName != typeName)
					return Type.GetType(returnTypeName, true);

				if (typeName == "cTrader.CrossDomain.PCL.ChartFrame.ChartFramePeriodValue")
				{
					return Type.GetType(
						"cTrader.Automate.Small.V1.ChartFrame.ChartFramePeriodValue, cTrader.Automate.Small.V1",
						true);
				}

				// Names that match nothing fall back to the formatter's default binding of
				// assemblyName and typeName.
				return null;
			}
		}
	}
}
