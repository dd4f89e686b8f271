using Common.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Copy.Followers;
using System;

namespace Mobile.Infrastructure.Copy.Followers.Filter
{
	/// <summary>
	/// The followers filter the user chose.
	/// </summary>
	public interface IFollowersFilter : IRepositoryItemsFilter<IFollower>, IDisposable
	{
	}
}
