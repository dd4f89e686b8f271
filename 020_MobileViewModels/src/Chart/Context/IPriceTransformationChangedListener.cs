namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// Notifies about changing my YTransformation (not other y transformations, only in the same panel).
    /// </summary>
    public interface IPriceTransformationChangedListener
    {
        /// <summary>
        /// Called after this panel's Y transformation changes.
        /// </summary>
        void OnYTransformationChanged();
    }
}
