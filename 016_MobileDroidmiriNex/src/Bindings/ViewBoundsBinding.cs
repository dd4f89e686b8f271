/*
 * Pushes a view's bounds into a bound IBoundsViewModel. The bound value is stored as the view
 * model, or null when it has another type, and the current bounds are written to it at once and
 * again on every BoundsChanged event, by setting the view model's Bounds property directly.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.MvcAbstractions;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;
using System;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ViewBoundsBinding : MvxAndroidTargetBinding
    {
        public const string Name = "ViewBoundsBinding";


        public ViewBoundsBinding(IViewWithBounds view)
            : base(view)
        {
            _view = view;
            _view.BoundsChanged += OnBoundsChanged;
        }

        public override Type TargetType { get; } = typeof(IViewWithBounds);

        private void OnBoundsChanged()
        {
            if (_boundsViewModel != null)
            {
                _boundsViewModel.Bounds = _view.Bounds;
            }
        }
        
        [CanBeNull]
        protected override object ConvertValueToSpecificTypeBeforeSet([CanBeNull] object value)
        {
            // Returning the value unchanged hands the bound object to SetValueImpl without
            // conversion to TargetType.
            return value;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        protected override void SetValueImpl(object target, object value)
        {
            _boundsViewModel = value as IBoundsViewModel;
            
            OnBoundsChanged();
        }
        
        protected override void Dispose(bool isDisposing)
        {
            _view.BoundsChanged -= OnBoundsChanged;

            base.Dispose(isDisposing);
        }

        private readonly IViewWithBounds _view;
        private IBoundsViewModel _boundsViewModel;
    }
}
