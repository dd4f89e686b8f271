/*
 * Implements the compressor contract without compressing: the given file, null included, is
 * returned unchanged as an already completed task.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Services.Files;

namespace Mobile.ViewModels.Services.Files.Compressors
{
    [Export(InstanceKind.Single, typeof(IDummyFileCompressor))]
    public class DummyFileCompressor : IDummyFileCompressor
    {
        public Task<IFile> CompressAsync(IFile file)
        {
            return Task.FromResult(file);
        }
    }
}
