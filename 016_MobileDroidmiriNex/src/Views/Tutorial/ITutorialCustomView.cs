namespace Mobile.Droid.miriNex.Views.Tutorial
{
    /// <summary>
    /// A card the tutorial overlay shows over the screen (the start prompt, a step).
    /// </summary>
    public interface ITutorialCustomView
    {
    }
}
