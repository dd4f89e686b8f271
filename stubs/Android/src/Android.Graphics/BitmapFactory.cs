namespace Android.Graphics
{
    /// <summary>Reads an image's size from its PNG, JPEG, GIF or BMP header; pixels are not decoded.</summary>
    public class BitmapFactory : Java.Lang.Object
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds;
            public bool InPurgeable;
            public bool InMutable;
            public int InSampleSize;
            public int InDensity;
            public int InTargetDensity;
            public Bitmap.Config InPreferredConfig;
            public int OutWidth;
            public int OutHeight;
            public string OutMimeType;
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            var bytes = data.AsSpan(offset, length).ToArray();
            if (!TryReadSize(bytes, out var width, out var height, out var mime))
            {
                if (opts != null)
                {
                    opts.OutWidth = -1;
                    opts.OutHeight = -1;
                }

                return null;
            }

            // The sample size is used as given, while Android rounds it down to a power of two: a
            // 100-pixel-wide image with InSampleSize 3 is 33 wide here but 50 on Android.
            var sample = Math.Max(1, opts?.InSampleSize ?? 1);
            width = Math.Max(1, width / sample);
            height = Math.Max(1, height / sample);
            if (opts != null)
            {
                opts.OutWidth = width;
                opts.OutHeight = height;
                opts.OutMimeType = mime;
                if (opts.InJustDecodeBounds)
                {
                    return null;
                }
            }

            // InPreferredConfig, InDensity and InTargetDensity are ignored, and the bitmap is
            // always Argb8888.
            return Bitmap.FromEncoded(width, height, bytes);
        }

        public static Bitmap DecodeStream(Stream stream) => DecodeStream(stream, null, null);

        public static Bitmap DecodeStream(Stream stream, Rect outPadding, Options opts)
        {
            using var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            var bytes = buffer.ToArray();
            // outPadding is left untouched, while Android always fills it, with -1 on each side
            // when there is no padding.
            return DecodeByteArray(bytes, 0, bytes.Length, opts);
        }

        public static Bitmap DecodeFile(string pathName) => File.Exists(pathName) ? DecodeByteArray(File.ReadAllBytes(pathName), 0, (int)new FileInfo(pathName).Length) : null;

        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => DecodeResource(res, id, null);

        /// <summary>The drawable's file when it is an image; a placeholder drawable gives a 1x1 bitmap.</summary>
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id, Options opts)
        {
            var path = res.FindDrawableFile(id);
            var bitmap = path != null && File.Exists(path) ? DecodeFile(path) : null;
            // opts is ignored and no density scaling is done; an unreadable image also gives the
            // 1x1 bitmap, where Android returns null.
            return bitmap ?? Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
        }

        private static bool TryReadSize(byte[] b, out int width, out int height, out string mime)
        {
            width = height = 0;
            mime = null;
            if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            {
                width = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
                height = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
                mime = "image/png";
                return width > 0 && height > 0;
            }

            if (b.Length >= 10 && b[0] == 'G' && b[1] == 'I' && b[2] == 'F')
            {
                width = b[6] | (b[7] << 8);
                height = b[8] | (b[9] << 8);
                mime = "image/gif";
                return width > 0 && height > 0;
            }

            if (b.Length >= 26 && b[0] == 'B' && b[1] == 'M')
            {
                width = BitConverter.ToInt32(b, 18);
                height = Math.Abs(BitConverter.ToInt32(b, 22));
                mime = "image/bmp";
                return width > 0 && height > 0;
            }

            if (b.Length >= 4 && b[0] == 0xFF && b[1] == 0xD8)
            {
                var i = 2;
                while (i + 9 < b.Length)
                {
                    if (b[i] != 0xFF)
                    {
                        i++;
                        continue;
                    }

                    var marker = b[i + 1];
                    var segmentLength = (b[i + 2] << 8) | b[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = (b[i + 5] << 8) | b[i + 6];
                        width = (b[i + 7] << 8) | b[i + 8];
                        mime = "image/jpeg";
                        return width > 0 && height > 0;
                    }

                    i += 2 + segmentLength;
                }
            }

            return false;
        }
    }
}
