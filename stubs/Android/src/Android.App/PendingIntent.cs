using Android.Content;

namespace Android.App
{
    /// <summary>An intent to start an activity, a service or a broadcast later, as the app itself would.</summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        private enum Kind
        {
            Activity,
            Broadcast,
            Service,
        }

        private readonly Kind _kind;
        private readonly Context _context;
        private bool _sent;

        private PendingIntent(Kind kind, Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            _kind = kind;
            _context = context;
            RequestCode = requestCode;
            Intent = intent;
            Flags = flags;
        }

        public Intent Intent { get; }

        public int RequestCode { get; }

        public PendingIntentFlags Flags { get; }

        public string CreatorPackage => _context?.PackageName;

        /// <summary>
        /// Each call builds a new object, and the flags matter only to Send. On Android, equal
        /// intents share one token, and NoCreate, CancelCurrent and UpdateCurrent act on that
        /// existing token.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            intent == null ? null : new PendingIntent(Kind.Activity, context, requestCode, intent, flags);

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            intent == null ? null : new PendingIntent(Kind.Broadcast, context, requestCode, intent, flags);

        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            intent == null ? null : new PendingIntent(Kind.Service, context, requestCode, intent, flags);

        public void Send()
        {
            if (_sent && (Flags & PendingIntentFlags.OneShot) != 0)
            {
                throw new CanceledException("The one-shot PendingIntent was already sent.");
            }

            _sent = true;
            switch (_kind)
            {
                case Kind.Activity:
                    var intent = new Intent(Intent);
                    intent.AddFlags(ActivityFlags.NewTask);
                    ActivityThread.StartActivity(null, intent, -1);
                    break;
                case Kind.Broadcast:
                    ActivityThread.SendBroadcast(Intent);
                    break;
                case Kind.Service:
                    ActivityThread.StartService(Intent);
                    break;
            }
        }

        /// <summary>
        /// Cancel only marks the intent sent, so a later Send still goes through unless OneShot is
        /// set. On Android, a cancelled PendingIntent throws CanceledException on every Send.
        /// </summary>
        public void Cancel() => _sent = true;

        public class CanceledException : Android.Util.AndroidException
        {
            public CanceledException(string message)
                : base(message)
            {
            }
        }
    }
}
