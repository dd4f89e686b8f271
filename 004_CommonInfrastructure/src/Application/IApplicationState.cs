/*
 * Exposes whether the application is active, a Task tied to activation, and events for activation
 * and deactivation.
 */
namespace Common.Infrastructure.Application
{
    using System;
    using System.Threading.Tasks;

    public interface IApplicationState
    {
        bool IsActive { get; }

        Task Activation { get; }

        event Action Activated;
        event Action Deactivated;
    }
}
