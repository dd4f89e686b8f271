/*
 * Names three thread categories: Main, UI and NotImportant.
 */
namespace Core.Framework.Extension.Threading
{
	public enum ThreadKind
	{
		Main,
		UI,
		NotImportant
	}
}
