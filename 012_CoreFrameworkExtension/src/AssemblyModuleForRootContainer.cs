using Core.Container.Build;
using Core.Container.Modules;
using Core.Framework.Extension.FileManagement;
using Core.Framework.Extension.Serialization;

namespace Core.Framework.Extension
{
	/// <summary>
	/// The framework services the root container needs before the main container exists. The
	/// platform registers the file reading and writing these rely on.
	/// </summary>
	public class AssemblyModuleForRootContainer : IAssemblyModule
	{
		public void RegisterServices(IContainerBuilder builder)
		{
			builder.RegisterSingleInstance<BinarySerializer, IBinarySerializer>();
			builder.RegisterSingleInstance<FileService, IFileService>();
			builder.RegisterSingleInstance<LegacySpecialFolderPathService, ILegacySpecialFolderPathService>();
			builder.RegisterSingleInstance<Implementation.Tasks.TaskFactoryImplementation, Tasks.ITaskFactory>();
		}
	}
}
