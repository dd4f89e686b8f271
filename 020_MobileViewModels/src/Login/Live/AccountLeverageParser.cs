/*
 * Parses the number after the single colon in a leverage string, so "1:100" gives 100, while null,
 * empty or malformed input gives null.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using System;
using System.Linq;

namespace Mobile.ViewModels.Login.Live
{
	[Export(InstanceKind.Single, typeof(IAccountLeverageParser))]
	public class AccountLeverageParser : IAccountLeverageParser
	{
		public int? TryParse(string accountLeverage)
		{
			if (accountLeverage.IsNullOrEmpty())
				return null;
			
			string[] split = accountLeverage.Split(':').ToArray();
			// Both "100" (no colon) and "1:2:3" (two colons) fail here.
			if (split.Length != 2 || !int.TryParse(split[1], out int leverage))
				return null;

			return leverage;
		}
	}
}
