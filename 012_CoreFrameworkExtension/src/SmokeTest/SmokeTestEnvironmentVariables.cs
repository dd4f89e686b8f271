/*
 * Name of the environment variable that marks a smoke-test run.
 */
namespace Core.Framework.Extension.SmokeTest
{
	public static class SmokeTestEnvironmentVariables
	{
		public const string SmokeTestVariableName = "RUNNING_UNDER_SMOKE_TEST";
	}
}
