/*
 * UI-thread owner of a target view model whose main-thread counterpart is annotated NotNull.
 */
using JetBrains.Annotations;
using System;

namespace Mobile.ViewModels.Chart.Targets
{
	public interface IUIThreadTargetViewModel : IDisposable
	{
		[NotNull]
		IMainThreadTargetViewModel MainThreadViewModel { get; }
	}
}
