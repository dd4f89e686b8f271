/*
 * Declares a response that carries an array of target data and a success flag.
 */
namespace Common.Domain.Targets
{
    public interface ITradingCentralResponse
    {
        ITargetData[] TargetData { get; }
        bool Succeed { get; }
    }
}
