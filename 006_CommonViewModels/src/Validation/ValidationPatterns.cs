/*
 * Regular expression patterns used for input validation.
 */
namespace Common.ViewModels.Validation
{
	public static class ValidationPatterns
	{
		/// <summary>
		/// Without a case-insensitive option, only lowercase letters match. Empty input matches
		/// because the pattern ends in *.
		/// </summary>
		public const string LatinString = @"^[a-z\d,\.\'\-_#№ ]*$";
		public const string Http = @"^https?\:\/\/[^\s]+\.[^\s]+$";
		public const string Url = "(?i)\\b((?:[a-z][\\w-]+:(?:/{1,3}|[a-z0-9%])|www\\d{0,3}[.]|[a-z0-9.\\-]+[.][a-z]{2,4}/)(?:[^\\s()<>]+|\\(([^\\s()<>]+|(\\([^\\s()<>]+\\)))*\\))+(?:\\(([^\\s()<>]+|(\\([^\\s()<>]+\\)))*\\)|[^\\s`!()\\[\\]{};:'\".,<>?«»“”‘’]))";
		public const string PhoneNumber                    = @"^([\+]?[\d\- ]+)?$";
		public const string Email                          = @"^[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+(\.[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*\.([a-z]{2,})$";
	}
}
