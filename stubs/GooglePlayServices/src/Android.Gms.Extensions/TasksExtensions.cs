using System.Runtime.CompilerServices;

namespace Android.Gms.Extensions
{
    /// <summary>Lets a Play services task be awaited: its result, or its exception thrown.</summary>
    public static class TasksExtensions
    {
        public static System.Threading.Tasks.Task<Java.Lang.Object> AsAsync(this Tasks.Task task)
        {
            // Xamarin's AsAsync waits for a pending task; here an incomplete task throws instead.
            if (!task.IsComplete)
            {
                throw new InvalidOperationException("Only complete tasks are handed out by the stand-ins.");
            }

            return task.IsSuccessful
                ? System.Threading.Tasks.Task.FromResult(task.Result)
                : System.Threading.Tasks.Task.FromException<Java.Lang.Object>(task.Exception);
        }

        public static TaskAwaiter<Java.Lang.Object> GetAwaiter(this Tasks.Task task) => task.AsAsync().GetAwaiter();
    }
}
