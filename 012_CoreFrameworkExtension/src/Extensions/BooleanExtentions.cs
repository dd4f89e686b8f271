namespace Core.Framework.Extension.Extensions
{
	public static class BooleanExtentions
	{
		/// <summary>
		/// The value when the condition holds, otherwise null; for optional proto fields read
		/// together with their ShouldSerialize flag.
		/// </summary>
		public static T? ThenNullable<T>(this bool condition, T value) where T : struct
		{
			return condition ? value : (T?)null;
		}
	}
}
