/*
 * Tracks whether the application is active, raising Activated or Deactivated on each change and
 * exposing Activation, a task that completes once the state turns active.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Application
{
	public abstract class ApplicationStateBase : IApplicationState
	{
		public event Action Activated;
		public event Action Deactivated;

		private bool _isActive;

		public bool IsActive
		{
			get { return _isActive; }
			protected set
			{
				if (_isActive == value)
				{
					return;
				}
				_isActive = value;
				if (_isActive)
				{
					_activationTaskCompletionSource.SetResult(null);
					Activated.Raise();
				}
				else
				{
					// Replacing the completed source makes later awaiters of Activation wait for
					// the next activation.
					_activationTaskCompletionSource = new TaskCompletionSource<object>();
					Deactivated.Raise();
				}
			}
		}

		private TaskCompletionSource<object> _activationTaskCompletionSource = new TaskCompletionSource<object>();

		public Task Activation
		{
			get { return _activationTaskCompletionSource.Task; }
		}
	}
}
