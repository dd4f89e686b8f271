namespace Com.Segment.Analytics.Integrations
{
    /// <summary>A destination Segment forwards calls to; each is made by its <see cref="Factory"/>.</summary>
    public abstract class Integration : Java.Lang.Object
    {
        public abstract class Factory : Java.Lang.Object
        {
            public abstract string Key();
        }
    }
}
