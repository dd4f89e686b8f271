// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Windows.Input;

namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// Binds a command to an event of the target: the event executes the command when it can
    /// execute.
    /// </summary>
    public class MvxEventNameTargetBinding : MvxTargetBinding
    {
        private IDisposable _subscription;
        private ICommand _command;

        public MvxEventNameTargetBinding(object target, string targetEventName)
            : base(target)
        {
            var eventInfo = MvxEventSubscriber.FindEvent(target.GetType(), targetEventName)
                ?? throw new ArgumentException(target.GetType().FullName + " has no event " + targetEventName + ".", nameof(targetEventName));
            _subscription = new MvxEventSubscriber(target, eventInfo, OnEvent);
        }

        public override Type TargetType => typeof(ICommand);

        public override void SetValue(object value)
        {
            _command = value as ICommand;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _subscription?.Dispose();
                _subscription = null;
            }

            base.Dispose(isDisposing);
        }

        private void OnEvent()
        {
            var command = _command;
            if (command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }
    }
}
