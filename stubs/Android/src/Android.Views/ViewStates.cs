/*
 * Visibility values, with the same numbers Android uses for visible, invisible and gone.
 */
namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }
}
