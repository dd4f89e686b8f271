namespace Common.ViewModels.Login
{
    /// <summary>
    /// Messages shown by the demo account creation form.
    /// </summary>
    public interface ICreateDemoAccountMessages : ICreateAccountMessages
    {
    }
}
