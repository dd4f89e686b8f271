namespace Mobile.ViewModels.ValueSources.Threading
{
  using System;
  using Common.Domain.ValueSources;
  using Core.Framework.Extension.Application;

  public interface IUIThreadValueSourceFactory
  {
    /// <summary>
    /// Makes values from a main-thread source readable on the UI thread.
    /// </summary>
    IUIThreadValueSource<T> Create<T>(IValueSource<T> mainThreadValueSource);

    /// <summary>
    /// The same, for a main-thread source taken from the resolver; call it on the main thread.
    /// </summary>
    IUIThreadValueSource<T> Create<T>(Func<IResolver, IValueSource<T>> mainThreadValueSourceFactory);
  }
}
