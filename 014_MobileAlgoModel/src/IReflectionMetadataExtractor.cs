/*
 * Reads algo metadata by reflection, either for an assembly or for one type.
 */
using System;
using System.Reflection;
using Mobile.CrossDomain.Metadata;

namespace Mobile.AlgoModel
{
	public interface IReflectionMetadataExtractor
	{
		AlgoMetadata[] GetAlgoMetadata(Assembly assembly);
		AlgoMetadata GetAlgoMetadata(Type type);
	}
}
