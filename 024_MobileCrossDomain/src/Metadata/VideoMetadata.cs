using System;

namespace Mobile.CrossDomain.Metadata
{
    /// <summary>
    /// The help video of an indicator.
    /// </summary>
    [Serializable]
    public class VideoMetadata
    {
        public VideoMetadata(string videoId, string playlistId)
        {
            VideoId = videoId;
            PlaylistId = playlistId;
        }

        public string VideoId { get; }

        public string PlaylistId { get; }
    }
}
