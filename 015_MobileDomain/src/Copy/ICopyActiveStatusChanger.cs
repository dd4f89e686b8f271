/*
 * Lets callers set the copy active flag.
 */
namespace Mobile.Domain.Copy
{
	public interface ICopyActiveStatusChanger
	{
		bool IsActive { get; set; }
	}
}
