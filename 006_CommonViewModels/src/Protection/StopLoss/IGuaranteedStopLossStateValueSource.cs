/*
 * A value source that reports the guaranteed stop loss state. It is built from a source that tells
 * whether guaranteed stop loss is allowed, and SetGsl gives it the current flag.
 */
using System;
using Common.Domain.ValueSources;
using JetBrains.Annotations;

namespace Common.ViewModels.Protection.StopLoss
{
	public interface IGuaranteedStopLossStateValueSource : IValueSourcePerDependency<GuaranteedStopLossState>, IDisposable
	{
		void SetGsl(bool isGsl);
	}

	public interface IGuaranteedStopLossStateValueSourceFactory
	{
		[NotNull]
		IGuaranteedStopLossStateValueSource Create(
			[NotNull] IIsGuaranteedStopLossAllowedValueSource isGuaranteedStopLossAllowedValueSource);

		/// <summary>
		/// A separate creation path, used when a position is being modified.
		/// </summary>
		IGuaranteedStopLossStateValueSource CreateForModifyPosition(
			[NotNull] IIsGuaranteedStopLossAllowedValueSource isGuaranteedStopLossAllowedValueSource);
	}
}
