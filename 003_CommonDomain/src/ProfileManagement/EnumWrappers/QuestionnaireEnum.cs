namespace Common.Domain.ProfileManagement.EnumWrappers
{
	/// <summary>
	/// A questionnaire answer: the wrapped value, its score and whether it is the unset placeholder.
	/// Two answers are equal when they wrap the same value and are both set or both blank.
	/// </summary>
	public abstract class QuestionnaireEnum<T> : IQuestionnaireEnum<T>
	{
		protected QuestionnaireEnum(T value, bool isBlank = false, int score = 0)
		{
			Value = value;
			IsBlank = isBlank;
			Score = score;
		}

		public T Value { get; }

		public int Score { get; }

		public bool IsBlank { get; }

		public override bool Equals(object obj)
		{
			return obj is QuestionnaireEnum<T> other && other.GetType() == GetType() && other.IsBlank == IsBlank &&
			       System.Collections.Generic.EqualityComparer<T>.Default.Equals(other.Value, Value);
		}

		public override int GetHashCode()
		{
			return IsBlank ? 0 : System.Collections.Generic.EqualityComparer<T>.Default.GetHashCode(Value);
		}

		public override string ToString()
		{
			return IsBlank ? "NotSpecified" : Value.ToString();
		}
	}
}
