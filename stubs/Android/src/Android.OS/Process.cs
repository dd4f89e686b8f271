namespace Android.OS
{
    public static class Process
    {
        /// <summary>This app's process id (the host's).</summary>
        public static int MyPid() => System.Environment.ProcessId;

        public static int MyTid() => System.Environment.CurrentManagedThreadId;

        /// <summary>
        /// Killing the app's own process ends it as Android would: the device says so and the main loop quits. An activity the
        /// system still has for the app (ActivityThread.Restarting) starts its process again.
        /// </summary>
        public static void KillProcess(int pid)
        {
            if (pid != MyPid())
            {
                return;
            }

            Android.App.ActivityThread.Restarting = Android.App.ActivityThread.HasActivitiesLeft;
            Android.App.ActivityThread.DeviceOutput.WriteLine("[device] app process killed" + (Android.App.ActivityThread.Restarting ? "; started again" : string.Empty));
            Android.App.ActivityThread.DeviceOutput.Flush();
            Looper.MainLooper?.Quit();
        }
    }
}
