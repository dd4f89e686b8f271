// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Diagnostics;
using System.Globalization;
using MvvmCross.Binding.Bindings.SourceSteps;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Binding.Bindings
{
    /// <summary>
    /// One binding between a target and its data context. OneWay and TwoWay move each source
    /// change to the target (through the converter), OneTime only the value at each new data
    /// context; TwoWay and OneWayToSource move the target's own changes back (through ConvertBack).
    /// A source that cannot be read gives the fallback, or the default of the target type; a
    /// converter answer of <see cref="MvxBindingConstant.DoNothing"/> leaves the target as it is.
    /// A target without a binding of that name makes a binding that does nothing.
    /// </summary>
    public class MvxFullBinding : IMvxUpdateableBinding
    {
        private readonly MvxBindingDescription _description;
        private readonly MvxBindingMode _mode;
        private IMvxTargetBinding _targetBinding;
        private List<IMvxSourceStep> _sourceSteps = new List<IMvxSourceStep>();
        private object _dataContext;
        private bool _isUpdatingTarget;

        public MvxFullBinding(object target, MvxBindingDescription description)
        {
            _description = description;
            _targetBinding = CreateTargetBinding(target, description);
            var mode = description.Mode == MvxBindingMode.Default ? _targetBinding?.DefaultMode ?? MvxBindingMode.OneWay : description.Mode;
            _mode = mode == MvxBindingMode.Default ? MvxBindingMode.OneWay : mode;
            if (_targetBinding != null && (_mode == MvxBindingMode.TwoWay || _mode == MvxBindingMode.OneWayToSource))
            {
                _targetBinding.ValueChanged += OnTargetValueChanged;
            }
        }

        public object DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                if (_targetBinding == null)
                {
                    return;
                }

                DisposeSourceSteps();
                _sourceSteps = _description.SourcePaths.Select(path => (IMvxSourceStep)new MvxPathSourceStep(path)).ToList();
                foreach (var step in _sourceSteps)
                {
                    step.DataContext = value;
                    if (_mode == MvxBindingMode.OneWay || _mode == MvxBindingMode.TwoWay)
                    {
                        step.Changed += OnSourceChanged;
                    }
                }

                if (_mode != MvxBindingMode.OneWayToSource)
                {
                    UpdateTargetFromSource();
                }
            }
        }

        public void Dispose()
        {
            DisposeSourceSteps();
            if (_targetBinding != null)
            {
                _targetBinding.ValueChanged -= OnTargetValueChanged;
                _targetBinding.Dispose();
                _targetBinding = null;
            }
        }

        /// <summary>
        /// A target that is null or has no binding of that name is reported only through
        /// Debug.WriteLine in this stub, so builds without DEBUG log nothing, while MvvmCross
        /// writes a warning to its binding trace; in both cases the binding then does nothing.
        /// </summary>
        private static IMvxTargetBinding CreateTargetBinding(object target, MvxBindingDescription description)
        {
            if (target == null)
            {
                Debug.WriteLine("MvxBind: no target for " + (description.TargetName ?? "a target binding factory") + ", binding ignored");
                return null;
            }

            if (description.TargetBindingFactory != null)
            {
                return description.TargetBindingFactory(target);
            }

            if (MvxTargetBindingFactoryRegistry.Instance.TryCreateBinding(target, description.TargetName, out var binding))
            {
                return binding;
            }

            Debug.WriteLine("MvxBind: " + target.GetType().FullName + " has no target " + description.TargetName + ", binding ignored");
            return null;
        }

        private void OnSourceChanged(object sender, EventArgs e)
        {
            // As MvvmCross does, a source change made off the UI thread reaches the view on the UI thread.
            var dispatcher = MvvmCross.Core.Platform.MvxSetup.ViewDispatcher;
            if (dispatcher != null)
            {
                dispatcher.RequestMainThreadAction(UpdateTargetFromSource);
            }
            else
            {
                UpdateTargetFromSource();
            }
        }

        private void UpdateTargetFromSource()
        {
            var targetBinding = _targetBinding;
            if (targetBinding == null)
            {
                return;
            }

            var value = ReadSource();
            if (value != MvxBindingConstant.UnsetValue && value != MvxBindingConstant.DoNothing && _description.Converter != null)
            {
                try
                {
                    value = _description.Converter.Convert(value, targetBinding.TargetType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
                }
                catch (Exception)
                {
                    // As MvvmCross's source step does: a converter that throws gives no value (the fallback).
                    value = MvxBindingConstant.UnsetValue;
                }
            }

            if (value == MvxBindingConstant.DoNothing)
            {
                return;
            }

            if (value == MvxBindingConstant.UnsetValue)
            {
                value = _description.FallbackValue ?? DefaultOf(targetBinding.TargetType);
            }

            _isUpdatingTarget = true;
            try
            {
                targetBinding.SetValue(value);
            }
            finally
            {
                _isUpdatingTarget = false;
            }
        }

        private object ReadSource()
        {
            if (_description.Combiner == null)
            {
                return _sourceSteps.Count == 0 ? MvxBindingConstant.UnsetValue : _sourceSteps[0].GetValue();
            }

            return _description.Combiner.TryGetValue(_sourceSteps, out var combined) ? combined : MvxBindingConstant.UnsetValue;
        }

        private void OnTargetValueChanged(object sender, MvxTargetChangedEventArgs e)
        {
            if (_isUpdatingTarget || _sourceSteps.Count == 0)
            {
                return;
            }

            var value = e.Value;
            if (_description.Converter != null)
            {
                var sourceType = _description.Combiner?.SourceType(_sourceSteps) ?? _sourceSteps[0].SourceType;
                value = _description.Converter.ConvertBack(value, sourceType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
            }

            if (value == MvxBindingConstant.DoNothing || value == MvxBindingConstant.UnsetValue)
            {
                return;
            }

            if (_description.Combiner != null)
            {
                _description.Combiner.SetValue(_sourceSteps, value);
            }
            else
            {
                _sourceSteps[0].SetValue(value);
            }
        }

        private void DisposeSourceSteps()
        {
            foreach (var step in _sourceSteps)
            {
                step.Changed -= OnSourceChanged;
                step.Dispose();
            }

            _sourceSteps.Clear();
        }

        private static object DefaultOf(Type type)
        {
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
