// Stand-in for the Unity engine's API, which hosts KSP.Logging and is not rebuilt here: only the
// members that KSP.Logging calls. Each message is written as one console line.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Stands in for Unity's base object, which KSP.Logging passes as a log context.
	/// </summary>
	public class Object
	{
	}

	/// <summary>
	/// Log writes to standard output; warnings and errors go to standard error behind "Warning: "
	/// and "Error: ". The context is accepted and not printed.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Out.WriteLine(message);
		}

		public static void Log(object message, Object context)
		{
			Log(message);
		}

		public static void LogFormat(string format, params object[] args)
		{
			Log(string.Format(format, args));
		}

		public static void LogFormat(Object context, string format, params object[] args)
		{
			LogFormat(format, args);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogWarning(object message, Object context)
		{
			LogWarning(message);
		}

		public static void LogWarningFormat(string format, params object[] args)
		{
			LogWarning(string.Format(format, args));
		}

		public static void LogWarningFormat(Object context, string format, params object[] args)
		{
			LogWarningFormat(format, args);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}

		public static void LogError(object message, Object context)
		{
			LogError(message);
		}

		public static void LogErrorFormat(string format, params object[] args)
		{
			LogError(string.Format(format, args));
		}

		public static void LogErrorFormat(Object context, string format, params object[] args)
		{
			LogErrorFormat(format, args);
		}
	}
}
