/*
 * Splits a URL fragment or query into key-value dictionaries and parses whole URLs.
 */
using System.Collections.Generic;

namespace Common.ViewModels.Services
{
	public interface IUriParsingService
	{
		Dictionary<string, string> ParceFragment(string fragment);
		Dictionary<string, string> ParceQuery(string query);
		UriParcingResult ParceUrl(string url);
	}
}
