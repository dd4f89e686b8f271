/*
 * Prevents overlapping runs of an asynchronous task. TryStartAsync returns false while a run is
 * active. Otherwise it sets IsBusy, awaits the task, and clears IsBusy in finally, even when the
 * task throws.
 */
using System;
using System.Threading.Tasks;

using Core.Framework.Extension.Extensions;

namespace Mobile.Domain.Async
{
	public class BusyAsyncOperationWithParameter<TParameter> : IBusyAsyncOperationWithParameter<TParameter>
	{
		private bool _isBusy;
		private readonly Func<TParameter, Task> _createTaskFunction;

		public BusyAsyncOperationWithParameter(Func<TParameter, Task> createTaskFunction)
		{
			_createTaskFunction = createTaskFunction;
		}

		public bool IsBusy
		{
			get => _isBusy;
			private set
			{
				// Skipping unchanged values means IsBusyChanged fires only on real transitions:
				// once to true and once to false per run.
				if (_isBusy == value)
				{
					return;
				}

				_isBusy = value;
				IsBusyChanged.Raise();
			}
		}

		public event Action IsBusyChanged;

		public async Task<bool> TryStartAsync(TParameter parameter)
		{
			if (IsBusy)
			{
				return false;
			}

			try
			{
				IsBusy = true;
				await _createTaskFunction.Invoke(parameter);
			}
			finally
			{
				IsBusy = false;
			}

			return true;
		}
	}
}
