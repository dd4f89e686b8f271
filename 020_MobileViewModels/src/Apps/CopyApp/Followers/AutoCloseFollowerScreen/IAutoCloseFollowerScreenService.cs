/*
 * Adds no members; whoever holds an implementation must dispose it when done.
 */
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AutoCloseFollowerScreen
{
	public interface IAutoCloseFollowerScreenService : IDisposable
	{
	}
}
