/*
 * Promise result that pairs the base success flag with the loaded array. The array is stored as
 * given and is not checked for null.
 */
using Common.Domain.Promises;

#pragma warning disable 1591

namespace Mobile.Domain.Autochartist
{
	public class LoadingAutochartistResult : PromiseResult
	{
		public LoadingAutochartistResult(bool succeed, IAutochartist[] autochartists)
			: base(succeed)
		{
			Autochartists = autochartists;
		}

		public IAutochartist[] Autochartists { get; }
	}
}
