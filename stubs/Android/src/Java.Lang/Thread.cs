namespace Java.Lang
{
    public class Thread : Object
    {
        public static void Sleep(long millis) => System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(millis));
    }
}
