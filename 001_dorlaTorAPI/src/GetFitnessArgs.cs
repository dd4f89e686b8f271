namespace dorlaTor.API
{
    /// <summary>
    /// Arguments handed to Robot.GetFitness.
    /// </summary>
    public class GetFitnessArgs
    {
    }
}
