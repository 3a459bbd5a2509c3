/*
 * Runs an action on a dispatcher's thread, calling it directly when already there and otherwise
 * blocking in Invoke until it finishes.
 */
using System.Threading;
using System.Windows.Threading;

namespace ibanfinder.Utils
{
	public static class WPFControlThreadingExtensions
	{
		public static void InvokeIfRequired(this Dispatcher disp, System.Action action, DispatcherPriority priority)
		{
			if (disp.Thread != Thread.CurrentThread)
				disp.Invoke(priority, action);
			else
				action();
		}  
	}
}
