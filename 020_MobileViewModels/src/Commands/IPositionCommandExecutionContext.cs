/*
 * Shared flag that allows or blocks position command execution, with an event when it changes.
 */
using System;

namespace Mobile.ViewModels.Commands
{
	public interface IPositionCommandExecutionContext
	{
		bool IsExecutionAllowed { get; set; }
		event Action IsExecutionAllowedChanged;
	}
}
