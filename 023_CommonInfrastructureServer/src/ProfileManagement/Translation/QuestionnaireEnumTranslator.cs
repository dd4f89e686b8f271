using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.ProfileManagement.EnumWrappers;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
	/// <summary>
	/// Translates one questionnaire answer. The wire numbers the answers from 1 in the order of the
	/// domain enum and keeps 0 for no answer, which is the unset placeholder (or null where the
	/// answer has none); a number the domain does not know goes to the unknown enum handler.
	/// </summary>
	public abstract class QuestionnaireEnumTranslator<TEnum, TDomain, TProto>
		where TEnum : struct, Enum
		where TDomain : class, IQuestionnaireEnum<TEnum>
		where TProto : struct, Enum
	{
		private static readonly TEnum[] _answers = (TEnum[])Enum.GetValues(typeof(TEnum));

		private readonly TDomain _notSpecified;
		private readonly Func<TEnum, TDomain> _create;

		protected QuestionnaireEnumTranslator(TDomain notSpecified, Func<TEnum, TDomain> create)
		{
			_notSpecified = notSpecified;
			_create = create;
		}

		/// <summary>
		/// For answers that exist only as the wrapper's own instances.
		/// </summary>
		protected QuestionnaireEnumTranslator(TDomain notSpecified, params TDomain[] answers)
			: this(notSpecified, value => answers.FirstOrDefault(answer => EqualityComparer<TEnum>.Default.Equals(answer.Value, value)))
		{
		}

		public TProto ToProto(TDomain domain)
		{
			if (domain == null || domain.IsBlank)
			{
				return default(TProto);
			}

			return (TProto)Enum.ToObject(typeof(TProto), Array.IndexOf(_answers, domain.Value) + 1);
		}

		public TDomain ToDomain(TProto proto)
		{
			var number = Convert.ToInt32(proto);
			if (number == 0)
			{
				return _notSpecified;
			}

			var domain = number > 0 && number <= _answers.Length ? _create(_answers[number - 1]) : null;
			return domain ?? UnknownEnumHelper.HandleUnknownEnumValue(proto, _notSpecified, GetType().Name);
		}
	}
}
