using System;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// Keeps a view's bindings to its data context; disposing it drops them.
    /// </summary>
    public interface IBindingBehavior : IDisposable
    {
    }
}
