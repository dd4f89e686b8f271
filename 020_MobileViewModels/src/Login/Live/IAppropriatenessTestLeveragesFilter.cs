/*
 * Maps an array of allowed leverages to a filtered array.
 */
namespace Mobile.ViewModels.Login.Live
{
    public interface IAppropriatenessTestLeveragesFilter
    {
        int[] Filter(int[] allowedLeverages);
    }
}
