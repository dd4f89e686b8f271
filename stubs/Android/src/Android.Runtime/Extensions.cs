namespace Android.Runtime
{
    public static class Extensions
    {
        /// <summary>Android converts the Java peer; here the object already is its own type, so this is a checked cast.</summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance)
            where TResult : class
        {
            if (instance == null)
            {
                return null;
            }

            return instance as TResult
                ?? throw new InvalidCastException($"Unable to convert instance of type '{instance.GetType().FullName}' to type '{typeof(TResult).FullName}'.");
        }
    }
}
