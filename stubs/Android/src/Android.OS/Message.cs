namespace Android.OS
{
    public sealed class Message : Java.Lang.Object
    {
        public int What { get; set; }

        public int Arg1 { get; set; }

        public int Arg2 { get; set; }

        public Java.Lang.Object Obj { get; set; }

        public Handler Target { get; set; }

        public long When { get; internal set; }

        public Bundle Data { get; set; }

        internal Action Action { get; set; }

        internal Java.Lang.IRunnable Runnable { get; set; }

        internal object Token { get; set; }

        internal long Sequence { get; set; }

        /// <summary>
        /// Always a new message here, whereas Android takes one from a shared pool of recycled
        /// messages.
        /// </summary>
        public static Message Obtain() => new Message();

        public static Message Obtain(Handler h, int what) => new Message { Target = h, What = what };

        public static Message Obtain(Handler h, int what, Java.Lang.Object obj) => new Message { Target = h, What = what, Obj = obj };

        public void SendToTarget() => Target.SendMessage(this);
    }
}
