/*
 * Holds the bundle key under which a back-stack item's id is stored.
 */
namespace Mobile.Droid.miriNex.Navigation
{
    public class BackStackFragmentBundle
    {
        public const string BackStackItemIdKey = "BackStackItemKey";
    }
}
