/*
 * Strategy for handing an action off to be run.
 */
using System;

namespace Core.Framework.Extension.Implementation.Tasks
{
	public interface IQueueUserWorkItemStrategy
	{
		void Execute(Action action);
	}
}
