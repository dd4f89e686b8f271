namespace Android.Gms.Tasks
{
    /// <summary>Makes tasks that are complete from the start.</summary>
    public static class Tasks
    {
        public static Task ForResult(Java.Lang.Object result) => new CompletedTask(result, null);

        public static Task ForException(Java.Lang.Exception exception) => new CompletedTask(null, exception);

        private sealed class CompletedTask : Task
        {
            private readonly Java.Lang.Object _result;
            private readonly Java.Lang.Exception _exception;

            public CompletedTask(Java.Lang.Object result, Java.Lang.Exception exception)
            {
                _result = result;
                _exception = exception;
            }

            public override bool IsComplete => true;

            public override bool IsSuccessful => _exception == null;

            /// <summary>
            /// On failure this throws the stored exception itself; Play services throws a
            /// RuntimeExecutionException that wraps it.
            /// </summary>
            public override Java.Lang.Object Result => IsSuccessful ? _result : throw _exception;

            public override Java.Lang.Exception Exception => _exception;

            /// <summary>The task is complete, so a success listener is called at once, on the caller's thread.</summary>
            public override Task AddOnSuccessListener(IOnSuccessListener listener)
            {
                if (IsSuccessful)
                {
                    listener.OnSuccess(_result);
                }

                return this;
            }

            public override string ToString() => IsSuccessful ? $"Task(success: {_result})" : $"Task(failed: {_exception.Message})";
        }
    }
}
