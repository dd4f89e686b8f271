/*
 * A single exported translator. Unlike the translators that use null, it passes
 * EmploymentArea.NotSpecified as the missing answer value and wraps each enum value in a new
 * EmploymentArea.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Enums = Common.Domain.ProfileManagement.Enums;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates the employment area answer; no answer is EmploymentArea.NotSpecified.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IEmploymentAreaTranslator))]
	public class EmploymentAreaTranslator : QuestionnaireEnumTranslator<Enums.EmploymentArea, IEmploymentArea, ProtoCIDPellaroEmploymentArea>, IEmploymentAreaTranslator
	{
		public EmploymentAreaTranslator()
			: base(EmploymentArea.NotSpecified, value => new EmploymentArea(value))
		{
		}
	}
}
