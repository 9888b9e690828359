// Stand-in for the C++/CLI support types that the module's start-up and shutdown code in Module1
// uses: the compiler's <CrtImplementationDetails> (without its angle brackets) and the gcroot.
using System;
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
	/// <summary>
	/// Holds the GCHandle of the current start-up step's failure message.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct LanguageSupport
	{
	}

	internal static class Progress
	{
		internal enum State
		{
			Uninitialized,
			Started,
			Completed
		}
	}

	internal static class ThisModule
	{
	}

	internal class ModuleLoadException : Exception
	{
		internal ModuleLoadException(string message) : base(message)
		{
		}

		internal ModuleLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// A failure while undoing a failed start: the original failure is the inner exception, the
	/// one met while cleaning up is NestedException.
	/// </summary>
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		internal ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
			NestedException = nestedException;
		}

		internal Exception NestedException { get; }
	}

	/// <summary>
	/// Runs the registered handlers, last first, when the domain unloads or the process exits.
	/// </summary>
	internal class ModuleUninitializer
	{
		internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

		private readonly System.Collections.Generic.List<EventHandler> handlers = new System.Collections.Generic.List<EventHandler>();

		private ModuleUninitializer()
		{
			AppDomain.CurrentDomain.DomainUnload += Run;
			AppDomain.CurrentDomain.ProcessExit += Run;
		}

		internal void AddHandler(EventHandler handler)
		{
			lock (handlers)
			{
				handlers.Add(handler);
			}
		}

		private void Run(object source, EventArgs arguments)
		{
			EventHandler[] toRun;
			lock (handlers)
			{
				toRun = handlers.ToArray();
				handlers.Clear();
			}
			for (int i = toRun.Length - 1; i >= 0; i--)
			{
				toRun[i](source, arguments);
			}
		}
	}
}

/// <summary>
/// A gcroot: 4 bytes holding a GCHandle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct gcroot
{
}
