/*
 * Returns a fixed list of module types, one from each of thirteen namespaces, so a caller can
 * locate the code that holds them; the class keeps no state and can be called at any time.
 */
using System;

namespace Mobile.Infrastructure.Container
{
	[JetBrains.Annotations.PublicAPIAttribute("Used by cDeployer with reflection")]
	public static class AssembliesWithExportAttributesProvider
	{
		/// <summary>
		/// Builds a new array on each call, so a caller may change it without affecting later
		/// calls; entries keep the order written below.
		/// </summary>
		public static Type[] GetSatelliteTypes()
		{
			return new Type[]
			       {
				       typeof(Core.Framework.Extension.GeneratedAssemblyModule),
				       typeof(Common.Domain.GeneratedAssemblyModule),
				       typeof(Common.ViewModels.GeneratedAssemblyModule),
				       typeof(Common.Connection.GeneratedAssemblyModule),
				       typeof(Common.Infrastructure.GeneratedAssemblyModule),
				       typeof(Common.Infrastructure.Persistence.GeneratedAssemblyModule),
				       typeof(Common.Infrastructure.Connection.GeneratedAssemblyModule),
				       typeof(Common.Infrastructure.Server.GeneratedAssemblyModule),
				       typeof(Mobile.Domain.AssemblyModule),
				       typeof(Mobile.AlgoModel.AssemblyModule),
				       typeof(Mobile.CrossDomain.AssemblyModule),
				       typeof(Mobile.Infrastructure.AssemblyModule),
				       typeof(Mobile.ViewModels.AssemblyModule)
			       };
		}
	}
}
