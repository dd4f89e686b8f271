/*
 * Spreads indices evenly across a width, so index 0 maps to pixel 0 and index count-1 maps to the
 * full width. For example, width 300, count 4 and index 2 give 200.
 */
namespace Mobile.ViewModels.Chart
{
    public class IndexToPixelsTransformation : IIndexToPixelsTransformation
    {
        private readonly float _widthInPixels;
        private readonly int _count;

        public IndexToPixelsTransformation(float widthInPixels, int count)
        {
            _widthInPixels = widthInPixels;
            _count = count;
        }

        public float GetPixelByIndex(int index)
        {
            return checked(_widthInPixels * index / (_count - 1));
        }
    }
}
