namespace Android.Webkit
{
    public abstract class RenderProcessGoneDetail : Java.Lang.Object
    {
        public abstract bool DidCrash();

        public abstract int RendererPriorityAtExit();
    }
}
