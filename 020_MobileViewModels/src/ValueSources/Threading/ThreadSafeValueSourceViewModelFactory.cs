/*
 * Shared container instance that offers the ToThreadSafeViewModel extension through an injectable
 * interface. The wrapper kind is still chosen by the source's type.
 */
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Mobile.ViewModels.ValueSources.Threading
{
    [Export(InstanceKind.Single, typeof(IThreadSafeValueSourceViewModelFactory))]
    public class ThreadSafeValueSourceViewModelFactory : IThreadSafeValueSourceViewModelFactory
    {
        public IThreadSafeValueSourceViewModel<T> Create<T>(IValueSource<T> source)
        {
            return source.ToThreadSafeViewModel();
        }
    }
}
