namespace dorlaTor.API
{
    /// <summary>
    /// Obsolete named output colors. A member is turned into a Color by its name, so every member
    /// name must be a color name known to Color.FromName.
    /// </summary>
    public enum Colors
    {
        Green
    }
}
