namespace Common.ViewModels.Login
{
    /// <summary>
    /// Messages shown by the live account creation form.
    /// </summary>
    public interface ICreateLiveAccountMessages : ICreateAccountMessages
    {
    }
}
