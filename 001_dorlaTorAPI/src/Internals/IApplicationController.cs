/*
 * Single-method source from which callers obtain the Application object.
 */
namespace dorlaTor.API.Internals
{
    public interface IApplicationController
    {
        Application GetApplication();
    }
}
