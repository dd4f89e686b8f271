/*
 * Formats WebView requests, responses and errors as single comma-separated strings for logging.
 * Each public formatter returns "null" for a null argument. Request and response headers go
 * through a shared dictionary formatter and appear wrapped in braces, and null URLs and header
 * values print as "<NULL>".
 */
using System.Collections.Generic;
using Android.Webkit;
using Core.Framework.Extension.Extensions;
using System.Linq;
using Android.OS;

namespace Mobile.Droid.miriNex.Extensions
{
	public static class WebClientExtensions
	{
		public static string FormatForLog(this IWebResourceRequest request)
		{
			if (request == null)
			{
				return "null";
			}

			const string separator = ", ";

			// string.Join writes a null element, such as a null Method, as an empty field between
			// separators.
			string joinedProps = string.Join(separator,
				request.Url?.ToStringOrNullValue("<NULL>"),
				$"IsForMainFrame: {request.IsForMainFrame}",
				request.Method,
				$"headers: {{{FormatDictionary(request.RequestHeaders)}}}",
				$"IsRedirect: {GetIsRedirect(request)}"
			);

			return joinedProps;
		}

		private static string GetIsRedirect(IWebResourceRequest request)
		{
			// IsRedirect exists only from Android N (API level 24), so older devices report
			// "unknown" without reading it.
			if (Build.VERSION.SdkInt < BuildVersionCodes.N)
			{
				return "unknown";
			}

			// An exception while reading the flag also gives "unknown", so a failed read does not
			// escape from the log formatter.
			try
			{
				bool isRedirect = request.IsRedirect;
				return isRedirect.ToString();
			}
			catch (System.Exception)
			{
				return "unknown";
			}
		}

		private static string FormatDictionary(IDictionary<string, string> dictionary)
		{
			// Null header values print as "<NULL>". A null dictionary also prints as "<NULL>".
			if (dictionary == null)
			{
				return "<NULL>";
			}
			// Each header is written as key:value with no space. The pairs are joined with ", ",
			// the same separator the outer formatters use.
			IEnumerable<string> headersStrings = dictionary.Select(kvp => $"{kvp.Key}:{kvp.Value.ToStringOrNullValue("<NULL>")}");
			string headersString = headersStrings.JoinToString(", ");
			return headersString;
		}
		
		public static string FormatForLog(this WebResourceResponse response)
		{
			if (response == null)
			{
				return "null";
			}
			
			const string separator = ", ";

			// "reasonPhase" is the label written to the log text, while the value comes from
			// ReasonPhrase.
			string joinedProps = string.Join(separator,
				$"statusCode: {response.StatusCode}",
				$"mimeType: {response.MimeType}",
				$"encoding: {response.Encoding}",
				$"reasonPhase: {response.ReasonPhrase}",
				$"headers: {{{FormatDictionary(response.ResponseHeaders)}}}"
			);

			return joinedProps;
		}

		public static string FormatForLog(this WebResourceError error)
		{
			if (error == null)
			{
				return "null";
			}

			return $"ErrorCode: {error.ErrorCode}, Description: {error.Description}";
		}
	}
}
