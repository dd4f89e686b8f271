/*
 * Converts strings of exactly three dot-separated digit runs, such as "10.2.345", into
 * ApplicationVersion values, and reports failure through the return value instead of throwing.
 */
using System;
using System.Text.RegularExpressions;

namespace Mobile.Infrastructure.Application.ApplicationVersion
{
	public static class ApplicationVersionParser
	{
		private static readonly Regex _regularExpression = new Regex(@"^
												(?<major>\d+)
												\.
												(?<minor>\d+)
												\.
												(?<build>\d+)$",
			RegexOptions.ExplicitCapture | 
			RegexOptions.CultureInvariant |
			RegexOptions.IgnorePatternWhitespace);

		public static bool TryParse(string version, out ApplicationVersion applicationVersion)
		{
			try
			{
				// A string that does not match leaves the groups empty, so int.Parse throws and
				// the catch returns false; null input and digit runs too large for int also end
				// there.
				var match = _regularExpression.Match(version);
				int major = int.Parse(match.Groups[nameof(major)].Value);
				int minor = int.Parse(match.Groups[nameof(minor)].Value);
				int build = int.Parse(match.Groups[nameof(build)].Value);
				applicationVersion = new ApplicationVersion(major, minor, build);
			}
			catch (Exception)
			{
				applicationVersion = null;
				return false;
			}

			return true;
		}
	}
}
