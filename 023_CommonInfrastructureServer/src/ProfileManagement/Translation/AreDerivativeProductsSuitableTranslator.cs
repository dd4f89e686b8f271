/*
 * A single exported translator that passes its base the three AreDerivativeProductsSuitable
 * answers, NotSpecified first, then Yes and No. Unlike the enum translators, it takes no proto
 * type parameter, only the answer interface.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the derivative products suitability answer.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IAreDerivativeProductsSuitableTranslator))]
	public class AreDerivativeProductsSuitableTranslator : CommonAnswersQuestionTranslator<IAreDerivativeProductsSuitable>, IAreDerivativeProductsSuitableTranslator
	{
		public AreDerivativeProductsSuitableTranslator()
			: base(AreDerivativeProductsSuitable.NotSpecified, AreDerivativeProductsSuitable.Yes, AreDerivativeProductsSuitable.No)
		{
		}
	}
}
