namespace dorlaTor.API
{
    /// <summary>
    /// An error reported to Robot.OnError.
    /// </summary>
    public class Error
    {
    }
}
