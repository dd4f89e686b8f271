/*
 * A logger creation strategy whose underlying strategy can be replaced with another required one.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Instrumentation
{
	public interface ISwitchableLoggerCreationStrategy: ILoggerCreationStrategy
	{
		void Switch([NotNull]ILoggerCreationStrategy loggerCreationStrategy);
	}
}
