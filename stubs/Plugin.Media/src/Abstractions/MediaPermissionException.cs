// Part of the small stand-in for Xam.Plugin.Media written for this project (see README.md).
namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// The user refused a permission the camera or the gallery needs.
    /// </summary>
    public class MediaPermissionException : Exception
    {
        public MediaPermissionException(params string[] permissions)
            : base($"{string.Join(", ", permissions)} permission(s) are required.")
        {
        }
    }
}
