namespace Android.Webkit
{
    public class HttpAuthHandler : Java.Lang.Object
    {
        /// <summary>
        /// Empty here; Android's handler cancels or resumes the waiting request.
        /// </summary>
        public virtual void Cancel() { }

        public virtual void Proceed(string username, string password) { }

        public virtual bool UseHttpAuthUsernamePassword() => false;
    }
}
