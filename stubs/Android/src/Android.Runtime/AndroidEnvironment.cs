namespace Android.Runtime
{
    public static class AndroidEnvironment
    {
        /// <summary>Raised when code run by a looper throws; a handler that sets Handled keeps the loop alive.</summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        /// <summary>Raises UnhandledExceptionRaiser; true when a handler handled the exception.</summary>
        public static bool RaiseUnhandled(Exception e)
        {
            var raiser = UnhandledExceptionRaiser;
            if (raiser == null)
            {
                return false;
            }

            var args = new RaiseThrowableEventArgs(e);
            raiser(null, args);
            return args.Handled;
        }
    }
}
