using Android.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Services
{
	/// <summary>
	/// Reads what the intent that started the app points at: the link of a view intent (a deep
	/// link), or the content URI of a file shared into the app.
	/// </summary>
	public static class HandleIntentService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(HandleIntentService));

		public static HandledIntent HandleIntent(Intent intent)
		{
			_logger.Info($"{nameof(HandleIntent)}: {intent.FormatForLog()}");

			// Only a view intent carries a link; the launcher's main intent has none.
			var launchUri = intent?.Action == Intent.ActionView ? intent.DataString : null;
			return new HandledIntent(string.IsNullOrEmpty(launchUri) ? null : launchUri);
		}

		/// <summary>
		/// The stream of a send intent as text (e.g. "content://..."), or null for any other intent.
		/// </summary>
		public static string HandleIntentActionSend(Intent intent)
		{
			if (intent?.Action != Intent.ActionSend)
				return null;

			var stream = intent.GetParcelableExtra(Intent.ExtraStream) as Android.Net.Uri;
			_logger.Info($"{nameof(HandleIntentActionSend)}: {stream}");
			return stream?.ToString();
		}

		public sealed class HandledIntent
		{
			public HandledIntent(string launchUri)
			{
				LaunchUri = launchUri;
			}

			/// <summary>
			/// Null when the intent carries no link.
			/// </summary>
			public string LaunchUri { get; }
		}
	}
}
