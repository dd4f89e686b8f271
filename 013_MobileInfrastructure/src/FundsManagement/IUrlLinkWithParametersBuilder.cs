using System.Collections.Generic;

namespace Mobile.Infrastructure.FundsManagement
{
	/// <summary>
	/// Provides functionality of adding parameters to the url link
	/// </summary>
    public interface IUrlLinkWithParametersBuilder
    {
        /// <summary>
        /// Builds url with parameters
        /// </summary>
        /// <param name="path">Url for withdrawal</param>
        /// <param name="parameters">The dictionary of parameters</param>
		string Build(string path, Dictionary<string, string> parameters);
    }
}
