using Core.Container.Attributes;

namespace Core.Framework.Extension.Guid
{
	[Export(InstanceKind.Single, typeof(IGuidService))]
	public class GuidService : IGuidService
	{
		/// <summary>
		/// The "D" form: 32 hex digits in groups, with hyphens.
		/// </summary>
		public string CreateNewGuidString()
		{
			return CreateNewGuid().ToString("D");
		}

		/// <summary>
		/// The "N" form: 32 hex digits only.
		/// </summary>
		public string CreateNewGuidStringWithoutHyphens()
		{
			return CreateNewGuid().ToString("N");
		}

		public global::System.Guid CreateNewGuid()
		{
			return global::System.Guid.NewGuid();
		}
	}
}
