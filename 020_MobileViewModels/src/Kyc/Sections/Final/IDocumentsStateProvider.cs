namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public interface IDocumentsStateProvider
    {
    }
}
