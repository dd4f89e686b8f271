/*
 * Shrinks an image to JPEG bytes on the thread pool. CompressInternal decodes the input and picks
 * target dimensions by scale type, either a fixed bound on the longer side or a plain ratio. It
 * then scales the bitmap and encodes it at the requested quality. Undecodable input or a failed
 * scale yields null rather than an exception.
 */
using System.Threading;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Core.Framework.Extension.Tasks;
using Mobile.Domain.Chat.Attachments;
using Size = Android.Util.Size;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class DroidCompressImageService : ICompressImageService
    {
        private readonly ITaskFactory _taskFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        public DroidCompressImageService(ITaskFactory taskFactory, ITaskSchedulersProvider taskSchedulersProvider)
        {
            _taskFactory = taskFactory;
            _taskSchedulersProvider = taskSchedulersProvider;
        }

        public Task<byte[]> CompressAsync(byte[] content, CompressImageOptions compressOptions)
        {
            // Passing CancellationToken.None means a started compression cannot be cancelled, and
            // the ThreadPool scheduler keeps decoding off the caller's thread.
            return _taskFactory.StartNew(() => CompressInternal(content, compressOptions), CancellationToken.None, _taskSchedulersProvider.ThreadPool);
        }

        private static byte[] CompressInternal(byte[] content, CompressImageOptions compressOptions)
        {
            using var options = new BitmapFactory.Options();
            options.InPurgeable = true;

            using var originalImage = BitmapFactory.DecodeByteArray(content, 0, content.Length, options);
            // DecodeByteArray returns null for bytes it cannot decode as an image, and callers
            // receive that as a null result.
            if (originalImage == null)
            {
                return null;
            }
            
            (float width, float height) = CalculateScaledDimensions(originalImage, compressOptions);

            using var resizedImage = Bitmap.CreateScaledBitmap(originalImage, (int)width, (int)height, true);
            // CreateScaledBitmap can return the same instance when the size is unchanged, so the
            // original is recycled only when a separate bitmap was produced.
            if (!ReferenceEquals(resizedImage, originalImage))
            {
                originalImage.Recycle();
            }

            if (resizedImage == null)
            {
                return null;
            }

            using var memoryStream = new System.IO.MemoryStream();
            // The output is always JPEG whatever the input format was, and Quality is passed
            // straight to the encoder.
            resizedImage.Compress(Bitmap.CompressFormat.Jpeg, compressOptions.Quality, memoryStream);

            resizedImage.Recycle();

            return memoryStream.ToArray();
        }

        private static (float width, float height) CalculateScaledDimensions(Bitmap originalImage, CompressImageOptions compressOptions)
        {
            if (compressOptions.ScaleType == ImageScaleType.FixedSize)
            {
                return CalculateScaledDimensionsForFixedSizeMode(originalImage, compressOptions.Width, compressOptions.Height);
            }
            else
            {
                // Any scale type other than FixedSize uses the ratio, so a 2000x1000 image with
                // ratio 0.5 becomes 1000x500.
                return CalculateScaledDimensionsForRatioMode(originalImage, compressOptions.Ratio);
            }
        }
        
        private static (float width, float height) CalculateScaledDimensionsForRatioMode(Bitmap originalImage, float ratio)
        {
            var scaledWidth = originalImage.Width * ratio;
            var scaledHeight = originalImage.Height * ratio;

            return (scaledWidth, scaledHeight);
        }

        private static (float width, float height) CalculateScaledDimensionsForFixedSizeMode(Bitmap originalImage, int maxWidth, int maxHeight)
        {
            float width;
            float height;
            int originalWidth = originalImage.Width;
            int originalHeight = originalImage.Height;
            // The longer side is pinned to its maximum and the other side keeps the aspect ratio.
            // For example, a 3000x4000 image with maxHeight 1000 gives ratio 4 and width 750.
            // Smaller images are enlarged the same way, and squares take the width branch.
            if (originalHeight > originalWidth)
            {
                height = maxHeight;
                float ratio = (float) originalHeight / maxHeight;
                width = originalWidth / ratio;
            }
            else
            {
                width = maxWidth;
                float ratio = (float) originalWidth / maxWidth;
                height = originalHeight / ratio;
            }

            return (width, height);
        }
    }
}
