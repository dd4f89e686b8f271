/*
 * Creates position trading commands in pairs: a direct command and a confirmation variant for each
 * of close, reverse and double. Every method takes the position, an execution context and a method
 * string. Only the close pair also takes a VWAP calculation mode.
 */
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Commands
{
	public interface IPositionTradingCommandsFactory
	{
		/// <summary>
		/// Commands built with the same IPositionCommandExecutionContext read one shared
		/// IsExecutionAllowed flag and its change event.
		/// </summary>
		IClosePositionCommand CreateClosePositionCommand(
			IPosition position,
			IPositionCommandExecutionContext executionContext,
			string method,
			VwapCalculationMode vwapCalculationMode
			);
		IClosePositionConfirmationCommand CreateClosePositionConfirmationCommand(
			IPosition position,
			IPositionCommandExecutionContext executionContext,
			string method,
			VwapCalculationMode vwapCalculationMode
			);

		/// <summary>
		/// Reverse commands take no VWAP calculation mode, unlike the close pair above.
		/// </summary>
		IReversePositionCommand CreateReversePositionCommand(
			IPosition position,
			IPositionCommandExecutionContext executionContext,
			string method);
		IReversePositionConfirmationCommand CreateReversePositionConfirmationCommand(
			IPosition position,
			IPositionCommandExecutionContext executionContext,
			string method);

		IDoublePositionCommand CreateDoublePositionCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method);
		IDoublePositionConfirmationCommand CreateDoublePositionConfirmationCommand(IPosition position, IPositionCommandExecutionContext executionContext, string method);
	}
}
