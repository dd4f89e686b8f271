/*
 * Contract for the main application's idle-state initialization, with a single ScheduleInit
 * method.
 */
namespace Mobile.Infrastructure.Application.Startup.Main.IdleState
{
  public interface IMainApplicationIdleStateInitializer
  {
    void ScheduleInit();
  }
}
