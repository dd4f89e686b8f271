namespace Android.Gms.Tasks
{
    /// <summary>The outcome of an operation. The stand-ins hand out tasks that are already complete (see <see cref="Tasks"/>).</summary>
    public abstract class Task : Java.Lang.Object
    {
        public abstract bool IsComplete { get; }

        public abstract bool IsSuccessful { get; }

        public abstract Java.Lang.Object Result { get; }

        public abstract Java.Lang.Exception Exception { get; }

        public abstract Task AddOnSuccessListener(IOnSuccessListener listener);
    }
}
