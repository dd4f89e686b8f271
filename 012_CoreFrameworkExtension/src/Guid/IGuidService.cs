/*
 * Creates new GUIDs, either as a value or as a string with or without hyphens.
 */
namespace Core.Framework.Extension.Guid
{
	public interface IGuidService
	{
		string CreateNewGuidString();

		string CreateNewGuidStringWithoutHyphens();

		global::System.Guid CreateNewGuid();
	}
}
