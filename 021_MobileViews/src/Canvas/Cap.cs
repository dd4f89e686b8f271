/*
 * Stroke end style for painted lines: either no cap or a rounded cap.
 */
namespace Mobile.Views.Canvas
{
    public enum Cap
    {
        None = 0,
        Round = 1
    }
}
