/*
 * Concrete generic factory that exposes the lookup of RepositoryContextFactoryBase through
 * IRepositoryContextFactory<T> for the repository of T. It adds no logic of its own.
 */
using System.Runtime.CompilerServices;
using Common.Domain.Repositories;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Mobile.ViewModels.Extensions;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Base
{
	/// <summary>
	/// Tells JetBrains code analysis that the type is used even though nothing references it
	/// directly.
	/// </summary>
	[UsedImplicitly]
	public class RepositoryItemContextFactory<T> : RepositoryContextFactoryBase<T, IFrontendRepository<T>>, IRepositoryContextFactory<T>
		where T : class, IId
	{
		public RepositoryItemContextFactory(IComponentContext container, IFrontendRepository<T> repository)
			: base(container, repository)
		{
		}
	}
}
