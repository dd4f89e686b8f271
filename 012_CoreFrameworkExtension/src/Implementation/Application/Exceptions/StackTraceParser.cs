using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Exceptions;

namespace Core.Framework.Extension.Implementation.Application.Exceptions
{
	/// <summary>
	/// Reads .NET stack trace lines such as "   at Ns.Type.Method(String name, Int32 count) in
	/// File.cs:line 12": the name is "Ns.Type.Method", the parameters are the type names
	/// "String" and "Int32". Lines that are not frames are skipped.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IStackTraceParser))]
	public class StackTraceParser : IStackTraceParser
	{
		/// <summary>
		/// Stands for a name part an obfuscator made unreadable, so such frames compare equal
		/// from build to build.
		/// </summary>
		public const string EncryptedNamePlaceholder = "?";

		private static readonly Regex FrameRegex = new Regex(@"^\s*at\s+(?<name>[^(]+?)\s*\((?<parameters>[^)]*)\)", RegexOptions.Compiled);
		private static readonly Regex ReadableNamePartRegex = new Regex(@"^[A-Za-z0-9_<>`\[\]$@ ]*$", RegexOptions.Compiled);

		public IEnumerable<IMethodSignature> GetMethodsFrom(string stackTrace, bool replaceEncryptedNames)
		{
			return GetFrames(stackTrace)
				.Select(match => (IMethodSignature)new MethodSignature(
					CleanName(match.Groups["name"].Value.Trim(), replaceEncryptedNames),
					GetParameterTypes(match.Groups["parameters"].Value, replaceEncryptedNames)))
				.ToList();
		}

		/// <summary>
		/// The first linesToTake frames as "at Name(parameters)", one a line, without file names
		/// and line numbers.
		/// </summary>
		public string GetCleanExceptionMessage(string stackTrace, int linesToTake)
		{
			var frames = GetFrames(stackTrace)
				.Take(linesToTake)
				.Select(match => $"at {match.Groups["name"].Value.Trim()}({match.Groups["parameters"].Value.Trim()})");
			return string.Join(Environment.NewLine, frames);
		}

		private static IEnumerable<Match> GetFrames(string stackTrace)
		{
			if (string.IsNullOrEmpty(stackTrace))
			{
				return Enumerable.Empty<Match>();
			}

			return stackTrace
				.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(line => FrameRegex.Match(line))
				.Where(match => match.Success);
		}

		private static IList<string> GetParameterTypes(string parameters, bool replaceEncryptedNames)
		{
			// "String name" gives "String"; a parameter without a name is kept whole.
			return parameters
				.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(parameter => parameter.Trim())
				.Where(parameter => parameter.Length > 0)
				.Select(parameter =>
				{
					var lastSpace = parameter.LastIndexOf(' ');
					var type = lastSpace > 0 ? parameter.Substring(0, lastSpace) : parameter;
					return CleanName(type, replaceEncryptedNames);
				})
				.ToList();
		}

		private static string CleanName(string name, bool replaceEncryptedNames)
		{
			if (!replaceEncryptedNames)
			{
				return name;
			}

			var parts = name.Split('.')
				.Select(part => ReadableNamePartRegex.IsMatch(part) ? part : EncryptedNamePlaceholder);
			return string.Join(".", parts);
		}
	}
}
