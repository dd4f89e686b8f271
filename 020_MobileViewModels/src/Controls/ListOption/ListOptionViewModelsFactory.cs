/*
 * Creates typed list options. Each call returns a new ListOptionViewModelWithValue holding the
 * given title, value and disabled flag.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Controls.ListOption
{
    [Export(InstanceKind.PerDependency, typeof(IListOptionViewModelsFactory))]
    public class ListOptionViewModelsFactory : IListOptionViewModelsFactory
    {
        public IListOptionViewModelWithValue<TValue> Create<TValue>(string title, TValue value, bool isDisabled)
        {
            return new ListOptionViewModelWithValue<TValue>(title, value, isDisabled);
        }
    }
}
