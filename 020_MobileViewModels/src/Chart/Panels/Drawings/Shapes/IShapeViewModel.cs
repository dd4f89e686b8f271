namespace Mobile.ViewModels.Chart.Panels.Drawings.Shapes
{
    public interface IShapeViewModel
    {
    }
}
