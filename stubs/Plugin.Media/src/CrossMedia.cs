// Part of the small stand-in for Xam.Plugin.Media written for this project (see README.md).
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    /// <summary>
    /// The media implementation of the platform; without one, the device-less one.
    /// </summary>
    public static class CrossMedia
    {
        private static IMedia _current;

        public static IMedia Current
        {
            get => _current ?? (_current = new NoDeviceMedia());
            set => _current = value;
        }
    }
}
