/*
 * Runs initialization on a memento that is passed as a plain object.
 */
namespace Common.Infrastructure.Persistence.Initialization {
    public interface IMementoInitializer {
        void Initialize(object memento);
    }
}
