using Android.App;
using Android.Content;

namespace BranchXamarinSDK
{
    /// <summary>
    /// Branch without a network: a session opens at once, as for a launch that came from no link
    /// (<c>+clicked_branch_link</c> false), and the callback is told on the calling thread.
    /// </summary>
    public sealed class BranchAndroid : Branch
    {
        private bool _hadSession;

        private BranchAndroid()
        {
        }

        public int MaxRetries { get; private set; } = 3;

        public static void GetAutoInstance(Context appContext)
        {
            Instance ??= new BranchAndroid();
        }

        public static void Init(Activity activity, string branchKey, IBranchSessionInterface callback)
        {
            GetAutoInstance(activity);
            var branch = (BranchAndroid) Instance;

            var data = new Dictionary<string, object>
            {
                ["+clicked_branch_link"] = false,
                ["+is_first_session"] = !branch._hadSession,
            };
            branch._hadSession = true;

            callback.InitSessionComplete(data);
        }

        public override void SetMaxRetries(int maxRetries)
        {
            MaxRetries = maxRetries;
        }
    }
}
