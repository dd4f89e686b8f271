/*
 * Loads indicator metadata asynchronously, as an array returned through a task.
 */
using System.Threading.Tasks;
using Mobile.CrossDomain.Metadata;

namespace Mobile.AlgoModel.PluginSystem.Metadata
{
	public interface IMetadataLoader
	{
		Task<IndicatorMetadata[]> Load();
	}
}
