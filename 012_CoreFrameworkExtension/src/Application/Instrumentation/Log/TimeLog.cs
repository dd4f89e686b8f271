/*
 * Timing helpers that return an EnabledTimeLog when test tools are enabled and a shared empty
 * disposable otherwise, so entries are logged only in test-tool runs.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Instrumentation;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
	public static class TimeLog
	{
		private static IDisposable Create(string name, Type type)
		{
			if (!TestTools.AreEnabled)
			{
				return EmptyDisposable.Instance;
			}
			else
			{
				// Example: an owner of type Loader with name Run gives the label "[Loader] Run"; a
				// null type gives "[] Run".
				return new EnabledTimeLog($"[{type?.Name}] {name}");
			}
		}

		public static IDisposable Start(object owner, [CallerMemberName] string name = null)
		{
			// The owner must not be null. Without a name, the calling member's name is used.
			return Create(name, owner.GetType());
		}

		[DebuggerStepThrough]
		public static void Measure(Action action, object owner = null, string name = null)
		{
			if (name == null)
			{
				// Falls back to the name of the method behind the delegate.
				name = action.Method.Name;
			}
			
			using (Create(name, owner?.GetType()))
			{
				action();
			}
		}
	}
}
