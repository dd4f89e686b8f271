using System.IO;
using Core.Container.Attributes;

namespace Core.Framework.Extension.FileManagement
{
	[Export(InstanceKind.Single, typeof(IMemoryStreamService))]
	public class MemoryStreamService : IMemoryStreamService
	{
		/// <summary>
		/// The stream's own buffer, not a copy: it may be longer than the stream's Length.
		/// </summary>
		public byte[] GetBuffer(MemoryStream memoryStream)
		{
			return memoryStream.GetBuffer();
		}
	}
}
