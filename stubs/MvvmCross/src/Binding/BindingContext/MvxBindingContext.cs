// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using MvvmCross.Binding.Bindings;

namespace MvvmCross.Binding.BindingContext
{
    /// <summary>
    /// Holds a data context and the bindings made against it. A new data context first runs the
    /// delayed bind actions (once), then goes to every binding, then DataContextChanged is raised.
    /// Bindings registered with a clear key (those of an inflated layout) can be cleared by that key.
    /// </summary>
    public class MvxBindingContext : IMvxBindingContext, IDisposable
    {
        private readonly List<Action> _delayedActions = new List<Action>();
        private readonly List<KeyValuePair<object, IMvxUpdateableBinding>> _directBindings = new List<KeyValuePair<object, IMvxUpdateableBinding>>();
        private readonly Dictionary<object, List<KeyValuePair<object, IMvxUpdateableBinding>>> _viewBindings = new Dictionary<object, List<KeyValuePair<object, IMvxUpdateableBinding>>>();
        private object _dataContext;

        public MvxBindingContext()
        {
        }

        public MvxBindingContext(object dataContext)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                if (ReferenceEquals(_dataContext, value))
                {
                    return;
                }

                _dataContext = value;
                OnDataContextChange();
            }
        }

        public virtual void DelayBind(Action action)
        {
            _delayedActions.Add(action);
        }

        public virtual void RegisterBinding(object target, IMvxUpdateableBinding binding)
        {
            _directBindings.Add(new KeyValuePair<object, IMvxUpdateableBinding>(target, binding));
        }

        public virtual void RegisterBindingsWithClearKey(object clearKey, IEnumerable<KeyValuePair<object, IMvxUpdateableBinding>> bindings)
        {
            if (!_viewBindings.TryGetValue(clearKey, out var list))
            {
                _viewBindings[clearKey] = list = new List<KeyValuePair<object, IMvxUpdateableBinding>>();
            }

            list.AddRange(bindings);
        }

        public virtual void RegisterBindingWithClearKey(object clearKey, object target, IMvxUpdateableBinding binding)
        {
            RegisterBindingsWithClearKey(clearKey, new[] { new KeyValuePair<object, IMvxUpdateableBinding>(target, binding) });
        }

        public virtual void ClearBindings(object clearKey)
        {
            if (_viewBindings.Remove(clearKey, out var list))
            {
                list.ForEach(pair => pair.Value.Dispose());
            }
        }

        public virtual void ClearAllBindings()
        {
            ClearAllViewBindings();
            ClearAllDirectBindings();
            ClearAllDelayedBindings();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearAllBindings();
            }
        }

        protected virtual void ClearAllDelayedBindings()
        {
            _delayedActions.Clear();
        }

        protected virtual void ClearAllDirectBindings()
        {
            var bindings = _directBindings.ToList();
            _directBindings.Clear();
            bindings.ForEach(pair => pair.Value.Dispose());
        }

        protected virtual void ClearAllViewBindings()
        {
            var bindings = _viewBindings.Values.SelectMany(list => list).ToList();
            _viewBindings.Clear();
            bindings.ForEach(pair => pair.Value.Dispose());
        }

        /// <summary>
        /// Here a null data context still runs the delayed actions and reaches every binding, and
        /// the delayed actions run before the bindings get the new context. MvvmCross skips the
        /// bindings and the delayed actions while the data context is null, and it updates the
        /// existing bindings before it runs the delayed actions.
        /// </summary>
        protected virtual void OnDataContextChange()
        {
            if (_delayedActions.Count > 0)
            {
                var actions = _delayedActions.ToList();
                _delayedActions.Clear();
                actions.ForEach(action => action());
            }

            foreach (var pair in _directBindings.Concat(_viewBindings.Values.SelectMany(list => list)).ToList())
            {
                pair.Value.DataContext = _dataContext;
            }

            DataContextChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
