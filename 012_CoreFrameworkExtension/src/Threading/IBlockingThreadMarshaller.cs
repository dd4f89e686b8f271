/*
 * Declares a marshaller with one method that executes an Action as a blocking call.
 */
using System;

namespace Core.Framework.Extension.Threading
{
	public interface IBlockingThreadMarshaller
	{
		void ExecuteBlocking(Action actionToExecute);
	}
}
