/*
 * Lets the user pick one image or document through the Xamarin.Essentials file picker, limited per
 * platform to an allowed list. It returns the file's name and full content as a File, or null when
 * nothing is picked.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Services.Files;
using Xamarin.Essentials;
using File = Mobile.Domain.Services.Files.File;

namespace Mobile.Infrastructure.Services.Photo
{
    [Export(InstanceKind.Single, typeof(IPickFileService))]
    public class PickFileService : IPickFileService
    {
        /// <summary>
        /// The Android filter uses MIME types; it also allows WBMP and WebP, which the iOS list has
        /// no entry for.
        /// </summary>
        private static readonly string[] _allowedTypesAndroid =
        {
            "image/jpeg",
            "image/gif",
            "image/png",
            "image/x-ms-bmp",
            "image/vnd.wap.wbmp",
            "image/webp",
            "image/tiff",
            "application/pdf",
            "application/msword",
            "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
        };

        /// <summary>
        /// The iOS filter uses uniform type identifiers instead of MIME types.
        /// </summary>
        private static readonly string[] _allowedTypesIos =
        {
            "public.tiff",
            "com.adobe.pdf",
            "public.jpeg",
            "public.png",
            "com.compuserve.gif",
            "com.microsoft.bmp",
            "com.microsoft.word.doc",
            "org.openxmlformats.wordprocessingml.document",
        };

        /// <summary>
        /// Only Android and iOS have entries; the filter is built once and shared by all calls.
        /// </summary>
        private static readonly FilePickerFileType _fileTypes = new FilePickerFileType(
            new Dictionary<DevicePlatform, IEnumerable<string>>
            {
                { DevicePlatform.Android, _allowedTypesAndroid },
                { DevicePlatform.iOS, _allowedTypesIos },
            });

        public async Task<IFile> PickFileAsync()
        {
            var options = new PickOptions { FileTypes = _fileTypes };
            var result = await FilePicker.PickAsync(options);

            if (result == null)
            {
                return null;
            }

            using (var stream = new MemoryStream())
            {
                // The picked file is read to the end into memory before the File is built.
                await (await result.OpenReadAsync()).CopyToAsync(stream);

                return new File(result.FileName, stream.ToArray());
            }
        }
    }
}
