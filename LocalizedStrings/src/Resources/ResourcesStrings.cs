namespace Mobile.LocalizedStrings.Resources
{
    /// <summary>
    /// The Resources string resources. Files import this namespace, yet no string of it is used, so it
    /// holds none.
    /// </summary>
    public static class ResourcesStrings
    {
    }
}
