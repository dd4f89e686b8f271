/*
 * A persisted read-write flag for whether the registration screen is being opened for the first
 * time.
 */
namespace Mobile.ViewModels;

public interface IRegistrationScreenOpenedPersistService
{
    bool IsFirstOpening { get; set; }
}
