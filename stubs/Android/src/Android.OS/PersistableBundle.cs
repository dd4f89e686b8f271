namespace Android.OS
{
    /// <summary>
    /// Only the parameterless constructor exists here; Android's can also copy another bundle.
    /// </summary>
    public sealed class PersistableBundle : BaseBundle
    {
    }
}
