// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.ComponentModel;
using MvvmCross.Binding.ExtensionMethods;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.WeakSubscription;

namespace MvvmCross.Binding.Bindings.SourceSteps
{
    /// <summary>
    /// Follows a source path from the data context: each object on the way that notifies
    /// (<see cref="INotifyPropertyChanged"/>) is listened to weakly, and a change re-reads the path
    /// from there and raises Changed. The value is <see cref="MvxBindingConstant.UnsetValue"/>
    /// while an object on the way is null or cannot be read.
    /// </summary>
    public class MvxPathSourceStep : IMvxSourceStep
    {
        private readonly IReadOnlyList<MvxSourcePathToken> _tokens;
        private readonly object[] _parents;
        private readonly IDisposable[] _subscriptions;
        private object _dataContext;

        public MvxPathSourceStep(IReadOnlyList<MvxSourcePathToken> tokens)
        {
            _tokens = tokens;
            _parents = new object[tokens.Count];
            _subscriptions = new IDisposable[tokens.Count];
        }

        public event EventHandler Changed;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                Follow(0, value);
            }
        }

        public Type SourceType => _tokens.Count == 0 ? _dataContext?.GetType() ?? typeof(object) : _tokens[_tokens.Count - 1].ValueType;

        public object GetValue()
        {
            if (_tokens.Count == 0)
            {
                return _dataContext;
            }

            var parent = _parents[_tokens.Count - 1];
            return parent == null ? MvxBindingConstant.UnsetValue : Read(_tokens[_tokens.Count - 1], parent);
        }

        public void SetValue(object value)
        {
            if (_tokens.Count == 0)
            {
                return;
            }

            var token = _tokens[_tokens.Count - 1];
            var parent = _parents[_tokens.Count - 1];
            if (parent != null)
            {
                token.SetValue(parent, token.ValueType.MakeSafeValue(value));
            }
        }

        public void Dispose()
        {
            for (var i = 0; i < _subscriptions.Length; i++)
            {
                _subscriptions[i]?.Dispose();
                _subscriptions[i] = null;
                _parents[i] = null;
            }

            _dataContext = null;
        }

        private void Follow(int level, object parent)
        {
            for (var i = level; i < _tokens.Count; i++)
            {
                _subscriptions[i]?.Dispose();
                _subscriptions[i] = null;
                _parents[i] = parent;
                if (parent is INotifyPropertyChanged notifying)
                {
                    _subscriptions[i] = notifying.WeakSubscribe(OnPropertyChanged);
                }

                if (parent != null && i < _tokens.Count - 1)
                {
                    var value = Read(_tokens[i], parent);
                    parent = value == MvxBindingConstant.UnsetValue ? null : value;
                }
                else if (i < _tokens.Count - 1)
                {
                    parent = null;
                }
            }
        }

        private static object Read(MvxSourcePathToken token, object parent)
        {
            try
            {
                return token.GetValue(parent);
            }
            catch (Exception exception) when (exception is System.Reflection.TargetInvocationException || exception is System.Reflection.TargetException || exception is ArgumentException || exception is KeyNotFoundException)
            {
                return MvxBindingConstant.UnsetValue;
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            for (var i = 0; i < _tokens.Count; i++)
            {
                if (ReferenceEquals(_parents[i], sender) && _tokens[i].IsChangedBy(e.PropertyName))
                {
                    if (i < _tokens.Count - 1)
                    {
                        var value = Read(_tokens[i], sender);
                        Follow(i + 1, value == MvxBindingConstant.UnsetValue ? null : value);
                    }

                    Changed?.Invoke(this, EventArgs.Empty);
                    return;
                }
            }
        }
    }
}
