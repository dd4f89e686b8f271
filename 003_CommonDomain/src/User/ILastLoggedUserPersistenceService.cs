/*
 * Persists the last logged-in login as a nullable number.
 */
namespace Common.Domain.User
{
    public interface ILastLoggedUserPersistenceService
    {
        long? LastLoggedLogin { get; set; }
    }
}
