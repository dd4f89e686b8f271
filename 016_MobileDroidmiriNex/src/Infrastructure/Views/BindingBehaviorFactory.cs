/*
 * Builds a BindingBehavior for a given view and view model type, passing it the one
 * IBindingSetFactory this factory received at construction.
 */
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
	public class BindingBehaviorFactory : IBindingBehaviorFactory
	{
		private readonly IBindingSetFactory _bindingSetFactory;

		public BindingBehaviorFactory(IBindingSetFactory bindingSetFactory)
		{
			_bindingSetFactory = bindingSetFactory;
		}

		public IBindingBehavior Create<TView, TViewModel>(TView view)
			where TView : class, IBindable<TViewModel>
			where TViewModel : class
		{
			// Each call creates a new behavior; none is cached.
			return new BindingBehavior<TView, TViewModel>(view, _bindingSetFactory);
		}
	}
}
