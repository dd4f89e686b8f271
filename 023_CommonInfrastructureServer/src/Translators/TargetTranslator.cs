/*
 * Converts a trading-central proto into TargetData. Price levels are cast to decimal, the
 * millisecond timestamp becomes the publish time, and the paragraph list is joined in two ways to
 * build the story text.
 */
using System.Collections.Generic;
using Common.Domain.Targets;
using Common.Infrastructure.Targets;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Translators
{
	[Export(InstanceKind.Single, typeof(ITargetTranslator))]
	public class TargetTranslator : ITargetTranslator
	{   
		public ITargetData ToDomain(ProtoCIDTradingCentral proto)
		{
			// A null proto gives null, not an empty TargetData.
			if (proto == null)
			{
				return null;
			}

			// Array order follows the level numbers, so the third resistance is at index 2.
			decimal[] resistanceLevels = { (decimal)proto.Resistance1, (decimal)proto.Resistance2, (decimal)proto.Resistance3 };
			decimal[] supportLevels = { (decimal)proto.Support1, (decimal)proto.Support2, (decimal)proto.Support3 };

			var dateTime = proto.Timestamp.GetDateTimeFromMilliseconds();

			TargetStory story = new TargetStory(proto.Title,
												proto.Summary,
												GetStoryDetails(proto.Paragraph),
												GetStoryDetailsSeparatedByBlankLines(proto.Paragraph));
			return new TargetData
				   {
					   SymbolAlias = proto.Symbol,
					   ResistanceLevels = resistanceLevels,
					   SupportLevels = supportLevels,
					   Pivot = (decimal)proto.Pivot,
					   UtcPublishTime = dateTime,
					   Story = story,
					   ImageUrl = proto.Image
				   };
		}

		/// <summary>
		/// For paragraphs A and B this gives A, NewLine, B; an empty list gives an empty string.
		/// </summary>
		private static string GetStoryDetails(IEnumerable<string> paragraph)
		{
			return string.Join(System.Environment.NewLine, paragraph);
		}

		/// <summary>
		/// Same join with a blank line between paragraphs, so A and B become A, NewLine, NewLine,
		/// B.
		/// </summary>
		private static string GetStoryDetailsSeparatedByBlankLines(IEnumerable<string> paragraph)
		{
			return string.Join(System.Environment.NewLine + System.Environment.NewLine, paragraph);
		}
	}
}
