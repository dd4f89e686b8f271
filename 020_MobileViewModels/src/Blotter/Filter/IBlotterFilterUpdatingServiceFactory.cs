/*
 * Disposable updating service built from an update interval and a mutable filter. It offers
 * UpdateImmediately and a boolean value source, AllChangesApplied.
 */
using System;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Blotter.Filter;

public interface IBlotterFilterUpdatingService : IDisposable
{
	void UpdateImmediately();

	IValueSource<bool> AllChangesApplied { get; }
}

public interface IBlotterFilterUpdatingServiceFactory
{
	IBlotterFilterUpdatingService Create(TimeSpan updateInterval, IMutableFilter mutableFilter);
}
