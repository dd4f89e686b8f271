/*
 * Disposable watcher over one context; ItemNotFound is an event with no arguments.
 */
using System;
using Core.Framework.Extension.Connection;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Base;

public interface IRepositoryContextWatcher<T> : IDisposable
	where T : IId
{
	IContext<T> Context { get; }

	event Action ItemNotFound;
}
