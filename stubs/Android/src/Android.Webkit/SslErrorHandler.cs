namespace Android.Webkit
{
    public class SslErrorHandler : Java.Lang.Object
    {
        /// <summary>
        /// Empty here; Android's handler cancels or resumes the waiting load.
        /// </summary>
        public virtual void Cancel() { }

        public virtual void Proceed() { }
    }
}
