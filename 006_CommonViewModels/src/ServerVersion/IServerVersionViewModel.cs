/*
 * Exposes the server version string, with change notification. It is disposable.
 */
using JetBrains.Annotations;
using System;
using System.ComponentModel;

namespace Common.ViewModels.ServerVersion
{
	public interface IServerVersionViewModel : INotifyPropertyChanged, IDisposable
	{
		[NotNull]
		string ServerVersion { get; }
	}
}
