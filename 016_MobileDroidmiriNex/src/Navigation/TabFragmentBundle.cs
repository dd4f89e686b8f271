/*
 * Holds the bundle key under which a tab's data-context key is stored.
 */
namespace Mobile.Droid.miriNex.Navigation
{
    public class TabFragmentBundle
    {
        public const string DataContextKey = "TabDataContextKey";
    }
}
