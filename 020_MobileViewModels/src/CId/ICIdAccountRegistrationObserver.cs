/*
 * Declares an observer contract for CId account registration that has no members at all.
 */
namespace Mobile.ViewModels.CId
{
    public interface ICIdAccountRegistrationObserver
    {
    }
}
