/*
 * Chart scaling choice: automatic rescaling or free movement.
 */
namespace Common.ViewModels.Charts
{
    public enum ScaleMode
    {
        AutoRescale,
        FreeMovement
    }
}
