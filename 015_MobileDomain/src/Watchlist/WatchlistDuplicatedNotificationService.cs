/*
 * Single shared instance that lets any caller raise a parameterless Duplicated event to its
 * subscribers; it holds no other state.
 */
namespace Mobile.Domain.Watchlist
{
	using System;
	using Core.Framework.Extension.Extensions;

	[Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.Single, typeof(IWatchlistDuplicatedNotificationService))]
	public class WatchlistDuplicatedNotificationService : IWatchlistDuplicatedNotificationService
	{
		public event Action Duplicated;

		public void RaiseDuplicated()
		{
			Duplicated.Raise();
		}
	}
}
