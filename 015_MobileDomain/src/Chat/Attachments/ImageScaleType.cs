/*
 * Chooses whether images are scaled by ratio or to a fixed size.
 */
namespace Mobile.Domain.Chat.Attachments
{
	public enum ImageScaleType
	{
		Ratio,
		FixedSize,
	}
}
