/*
 * Wraps an ICommand into a mobile command with a wait time. Both the argument and the result are
 * annotated NotNull.
 */
using JetBrains.Annotations;
using System;
using System.Windows.Input;

namespace Mobile.ViewModels.Commands
{
	public interface ISkipQuickClickCommandFactory
	{
		[NotNull]
		IMobileCommand Create([NotNull] ICommand command, TimeSpan waitTime);
	}
}
