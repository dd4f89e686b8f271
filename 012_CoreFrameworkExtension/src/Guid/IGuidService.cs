namespace Core.Framework.Extension.Guid
{
	public interface IGuidService
	{
		string CreateNewGuidString();

		string CreateNewGuidStringWithoutHyphens();

		System.Guid CreateNewGuid();
	}
}
