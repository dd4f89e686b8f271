/*
 * Empty parameter type for the all-flags page; it carries no data.
 */
namespace Mobile.Droid.ViewModels.TestTools
{
    public class AllFlagsViewModelParameters
    {}
}
