/*
 * Declares a queue whose one operation executes the next work item.
 */
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Threading.WorkQueue
{
	public interface IWorkQueue
	{		
		void ExecuteNext ();
	}
}
