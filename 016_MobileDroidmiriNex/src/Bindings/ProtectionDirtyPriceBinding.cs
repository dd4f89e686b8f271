/*
 * Passes a dirty price from a protection details view to a bound chart protection view model. The
 * bound value is kept as the view model, or null when it is not an IChartProtectionViewModel, and
 * each DirtyPriceChanged event queues a high-priority main-thread call that hands the view's
 * current DirtyPrice to that view model.
 */
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
using Mobile.ViewModels.Chart.Trades;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;
using System;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ProtectionDirtyPriceBinding : MvxAndroidTargetBinding
    {
        public const string Name = "ProtectionDirtyPriceBinding";

        public ProtectionDirtyPriceBinding(FakeProtectionDetailsView view)
        : base(view)
        {
            _mainThreadDispatcher = RootResolver.Instance.Resolve<IMainThreadDispatcher>();
            _view = view;
            _view.DirtyPriceChanged += OnDirtyPriceChanged;
        }

        public override Type TargetType { get; } = typeof(ProtectionDetailsView);

        private void OnDirtyPriceChanged()
        {
            if (_viewModel != null)
            {
                // The view model is checked again with ?. inside the queued action because a later
                // SetValueImpl may have set it to null before the action runs; DirtyPrice is also
                // read at that point, not when the event fired.
                _mainThreadDispatcher.ExecuteAsync(
                    () => { _viewModel?.SetDirtyPrice(_view.DirtyPrice); },
                    DispatcherPriority.High,
                    PublicCancellationToken.None);
            }
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            _viewModel = value as IChartProtectionViewModel;
        }

        protected override void Dispose(bool isDisposing)
        {
            _view.DirtyPriceChanged -= OnDirtyPriceChanged;
            base.Dispose(isDisposing);
        }

        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        private readonly FakeProtectionDetailsView _view;
        private IChartProtectionViewModel _viewModel;
    }
}
