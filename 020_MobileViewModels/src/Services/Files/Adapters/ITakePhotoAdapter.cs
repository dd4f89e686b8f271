namespace Mobile.ViewModels.Services.Files.Adapters
{
    public interface ITakePhotoAdapter
    {
    }
}
