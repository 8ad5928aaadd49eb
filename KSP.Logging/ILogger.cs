/*
 * Declares the logging contract that GlobalLog forwards every one of its calls to. It has a
 * bitfield of enabled LogFilter categories with operations to change it, and a master on/off
 * switch. Log, Warn and Error each come in plain and format-string forms, with or without a
 * LogFilter and with or without a Unity context object.
 */
namespace KSP.Logging
{
	public interface ILogger
	{
		LogFilter ActiveFilters { get; }
		bool IsLoggingEnabled { get; set; }

		void DisableAllFilters();
		void DisableFilter(LogFilter logFilter);
		void EnableAllFilters();
		/// <summary>
		/// In KspLog, true replaces the whole set with logFilter, and false adds its bits to the
		/// current set. GlobalLog.EnableFilter always passes the default false.
		/// </summary>
		void EnableFilter(LogFilter logFilter, bool overrideExisting = false);
		bool IsFilterEnabled(LogFilter filter);

		void Log(LogFilter filter, object message);
		void Log(LogFilter filter, object message, UnityEngine.Object context);
		/// <summary>
		/// Overloads without a filter are sent by KspLog to LogFilter.Debug, so they stay silent
		/// while Debug is disabled.
		/// </summary>
		void Log(object message);
		void Log(object message, UnityEngine.Object context);
		void LogF(LogFilter filter, string format, params object[] args);
		void LogF(LogFilter filter, UnityEngine.Object context, string format, params object[] args);
		void LogF(string format, params object[] args);
		void LogF(UnityEngine.Object context, string format, params object[] args);

		void Warn(LogFilter filter, object message);
		void Warn(LogFilter filter, object message, UnityEngine.Object context);
		void Warn(object message);
		void Warn(object message, UnityEngine.Object context);
		void WarnF(LogFilter filter, string format, params object[] args);
		void WarnF(LogFilter filter, UnityEngine.Object context, string format, params object[] args);
		void WarnF(string format, params object[] args);
		void WarnF(UnityEngine.Object context, string format, params object[] args);

		void Error(LogFilter filter, object message);
		void Error(LogFilter filter, object message, UnityEngine.Object context);
		void Error(object message);
		void Error(object message, UnityEngine.Object context);
		void ErrorF(LogFilter filter, string format, params object[] args);
		void ErrorF(LogFilter filter, UnityEngine.Object context, string format, params object[] args);
		void ErrorF(string format, params object[] args);
		void ErrorF(UnityEngine.Object context, string format, params object[] args);
	}
}
