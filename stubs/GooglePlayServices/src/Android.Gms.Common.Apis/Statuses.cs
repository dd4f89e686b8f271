namespace Android.Gms.Common.Apis
{
    /// <summary>A Play services status (Java's <c>Status</c>).</summary>
    public class Statuses : Java.Lang.Object
    {
        public Statuses(int statusCode)
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; }
    }
}
