/*
 * Attaches a video id and a playlist id to a class. Both are stored exactly as given and can be
 * read back through reflection.
 */
using System;

namespace Common.Indicators.Attributes
{
    /// <summary>
    /// The help video of an indicator.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class VideoAttribute : Attribute
    {
        public VideoAttribute(string videoId, string playlistId)
        {
            VideoId = videoId;
            PlaylistId = playlistId;
        }

        public string VideoId { get; }

        public string PlaylistId { get; }
    }
}
