using System;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
	/// <summary>
	/// Binds a view to its data context: each data context the view gets is first handed to the
	/// view's Prebind, and the view's bindings are declared and applied once, when the first data
	/// context is there; from then on the binding context moves them to each new data context.
	/// Disposing clears the bindings, so a view can get a new behaviour when it is attached again.
	/// </summary>
	public sealed class BindingBehavior<TView, TViewModel> : IBindingBehavior
		where TView : class, IBindable<TViewModel>
		where TViewModel : class
	{
		private readonly TView _view;
		private readonly IBindingSetFactory _bindingSetFactory;
		private bool _areBindingsApplied;
		private bool _isDisposed;

		public BindingBehavior(TView view, IBindingSetFactory bindingSetFactory)
		{
			_view = view;
			_bindingSetFactory = bindingSetFactory;

			_view.BindingContext.DataContextChanged += OnDataContextChanged;
			BindDataContext();
		}

		private void OnDataContextChanged(object sender, EventArgs e)
		{
			BindDataContext();
		}

		private void BindDataContext()
		{
			var viewModel = _view.DataContext;
			if (_isDisposed || viewModel == null)
				return;

			_view.Prebind(viewModel);

			if (_areBindingsApplied)
				return;

			_areBindingsApplied = true;
			var bindingSet = _bindingSetFactory.Create<TView, TViewModel>(_view);
			_view.CreateBindings(bindingSet);
			bindingSet.Apply();
		}

		public void Dispose()
		{
			if (_isDisposed)
				return;

			_isDisposed = true;
			_view.BindingContext.DataContextChanged -= OnDataContextChanged;
			_view.BindingContext.ClearAllBindings();
		}
	}
}
