using Common.Domain.Connection;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ProfileManagement
{
	/// <summary>
	/// A document must carry some content; an empty one is refused before it is sent.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IDocumentContentValidator))]
	public class DocumentContentValidator : IDocumentContentValidator
	{
		public Error TryGetError(string content)
		{
			return string.IsNullOrEmpty(content) ? new Error("EMPTY_DOCUMENT", "The document is empty") : null;
		}
	}
}
