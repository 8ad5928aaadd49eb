using System;
using System.Runtime.CompilerServices;

namespace KSP.Logging
{
	/// <summary>
	/// Universal logging provider.
	/// </summary>
	public static class GlobalLog
	{
		/// <summary>
		/// Kept separately from the instance so the Logger getter can rebuild a logger by
		/// reflection after it has been set to null.
		/// </summary>
		private static readonly Type fallbackLoggerType;
		private static ILogger logger;
		
		/// <summary>
		/// Logging starts enabled with every filter active, so messages show before any setup code
		/// runs.
		/// </summary>
		static GlobalLog()
		{
			fallbackLoggerType = typeof(KspLog);
			logger = new KspLog();
			logger.IsLoggingEnabled = true;
		}
		
		#region ILogger equivalent

		/// <summary>
		/// Gets or sets the logger to be used for logging. Defaults to KspLog.
		/// </summary>
		/// <value>
		/// The logger in use.
		/// </value>
		/// <exception cref="System.Exception">Default/fallback logger type was null, fallback logger type doesn't implement ILogger, or unable to Activate the provided logger type.</exception>
		public static ILogger Logger
		{
			get
			{
				// Reached only after Logger was set to null. The next access then builds a fresh
				// instance instead of failing with a NullReferenceException in every forwarding
				// method.
				if (logger == null)
				{
					if (fallbackLoggerType == null)
					{
						throw new Exception("Fallback logger type is null");
					}
					// Checked before Activator.CreateInstance so that a wrong type fails with a
					// clear message rather than an InvalidCastException on the cast.
					if (!typeof(ILogger).IsAssignableFrom(fallbackLoggerType))
					{
						throw new Exception(string.Format("Type mismatch. Fallback logger type '{0}' cannot be assigned to type '{1}'", fallbackLoggerType.FullName, typeof(ILogger).FullName));
					}
					// The type needs a public parameterless constructor, or Activator throws. The
					// new instance starts with its own default filters, and nothing from the
					// replaced logger is carried over.
					logger = (ILogger)Activator.CreateInstance(fallbackLoggerType);
					logger.IsLoggingEnabled = true;
					// Goes through the new instance under the System filter, so this notice is
					// dropped if a custom fallback type starts with System disabled.
					logger.LogF(LogFilter.System, "Created new logger from fallback type {0}", fallbackLoggerType);
				}
				return logger;
			}
			
			// Null is accepted. It is not rejected here but deferred to the getter's fallback. A
			// replacement keeps its own IsLoggingEnabled and ActiveFilters, so a logger that
			// starts disabled silences everything until it is enabled.
			set
			{
				logger = value;
			}
		}

		/// <summary>
		/// Gets the active <see cref="LogFilter"/>, as a bitfield, for enabled logging categories.
		/// </summary>
		/// <value>
		/// The <see cref="LogFilter"/> bitfield.
		/// </value>
		public static LogFilter ActiveFilters
		{
			get
			{
				// Every forwarding member reads Logger, not the field, so each call can trigger
				// the fallback creation when the logger is null.
				return Logger.ActiveFilters;
			}
		}

		/// <summary>
		/// Enables or disables logging entirely.
		/// </summary>
		/// <value>
		/// <c>true</c> if logging is enabled; otherwise, <c>false</c>.
		/// </value>
		public static bool IsLoggingEnabled
		{
			get
			{
				return Logger.IsLoggingEnabled;
			}
			set
			{
				// Applies only to the current logger instance. Assigning a new Logger afterwards
				// does not keep this setting.
				Logger.IsLoggingEnabled = value;
			}
		}
		
		/// <summary>
		/// Disables all <see cref="LogFilter">logging filters</see>.
		/// </summary>
		public static void DisableAllFilters()
		{
			Logger.DisableAllFilters();
		}
		
		/// <summary>
		/// Disables a specific <see cref="LogFilter">logging filter</see>.
		/// </summary>
		/// <param name="logFilter">A <see cref="LogFilter"/> to disable.</param>
		public static void DisableFilter(LogFilter logFilter)
		{
			Logger.DisableFilter(logFilter);
		}

		/// <summary>
		/// Enables all <see cref="LogFilter">logging filters</see>.
		/// </summary>
		public static void EnableAllFilters()
		{
			Logger.EnableAllFilters();
		}
		
		/// <summary>
		/// Enables a specific <see cref="LogFilter">logging filter</see>.
		/// </summary>
		/// <param name="logFilter">A <see cref="LogFilter"/> to enable.</param>
		public static void EnableFilter(LogFilter logFilter)
		{
			// Calls the interface with overrideExisting left at false, so the filter is added to
			// the active set, never used to replace it.
			Logger.EnableFilter(logFilter);
		}

		/// <summary>
		/// Determines whether or not the specified <see cref="LogFilter"/> is enabled.
		/// </summary>
		/// <returns>
		/// <c>true</c> if the filter is contained in <see cref="ActiveFilters"/>; otherwise, <c>false</c>.
		/// </returns>
		/// <param name="filter">The <see cref="LogFilter"/> to examine.</param>
		public static bool IsFilterEnabled(LogFilter filter)
		{
			// True if any bit of the filter overlaps the active set. A combined filter passes when
			// only one of its categories is enabled, and a zero filter never passes.
			return Logger.IsFilterEnabled(filter);
		}

		/// <summary>
		/// Logs a message to the console.
		/// </summary>
		/// <param name="filter">The <see cref="LogFilter"/> to apply to the message.</param>
		/// <param name="message">The message to log.</param>
		public static void Log(LogFilter filter, object message)
		{
			Logger.Log(filter, message);
		}
		
		/// <summary>
		/// Logs a message to the console with a context.
		/// </summary>
		/// <param name="filter">The <see cref="LogFilter"/> to apply to the message.</param>
		/// <param name="message">The message to log.</param>
		/// <param name="context">The <see cref="UnityEngine.Object"/> context.</param>
		public static void Log(LogFilter filter, object message, UnityEngine.Object context)
		{
			Logger.Log(filter, message, context);
		}

		/// <summary>
		/// Unfiltered overloads are routed by the logger implementation. KspLog files them under
		/// LogFilter.Debug, so disabling Debug also silences them.
		/// </summary>
		public static void Log(object message)
		{
			Logger.Log(message);
		}
		
		public static void Log(object message, UnityEngine.Object context)
		{
			Logger.Log(message, context);
		}
		
		/// <summary>
		/// Logs a formatted message to the console.
		/// </summary>
		/// <param name="filter">The <see cref="LogFilter"/> to apply to the message.</param>
		/// <param name="format">The format of the string to log.</param>
		/// <param name="args">The parameters to pass to the logging method.</param>
		public static void LogF(LogFilter filter, string format, params object[] args)
		{
			// The format string is parsed by string.Format rules after the tag is prefixed.
			// Unmatched braces in it throw FormatException, while the non-F overloads print braces
			// literally.
			Logger.LogF(filter, format, args);
		}
		
		/// <summary>
		/// Logs a formatted message to the console with a context.
		/// </summary>
		/// <param name="filter">The <see cref="LogFilter"/> to apply to the message.</param>
		/// <param name="context">The <see cref="UnityEngine.Object"/> context.</param>
		/// <param name="format">The format of the string to log.</param>
		/// <param name="args">The parameters to pass to the logging method.</param>
		public static void LogF(LogFilter filter, UnityEngine.Object context, string format, params object[] args)
		{
			Logger.LogF(filter, context, format, args);
		}

		public static void LogF(string format, params object[] args)
		{
			Logger.LogF(format, args);
		}
		
		public static void LogF(UnityEngine.Object context, string format, params object[] args)
		{
			Logger.LogF(context, format, args);
		}
		
		/// <summary>
		/// Logs a warning to the console.
		/// </summary>
		/// <param name="filter">The <see cref="LogFilter"/> to apply to the message.</param>
		/// <param name="message">The message to log.</param>
		public static void Warn(LogFilter filter, object message)
		{
			Logger.Warn(filter, message);
		}
		
		/// <summary>
		/// Logs a warning to the console with a context.
		/// </summary>
		/// <param name="filter">The <see cref="LogFilter"/> to apply to the message.</param>
		/// <param name="message">The message to log.</param>
		/// <param name="context">The <see cref="UnityEngine.Object"/> context.</param>
		public static void Warn(LogFilter filter, object message, UnityEngine.Object context)
		{
			Logger.Warn(filter, message, context);
		}

		/// <summary>
		/// logs a warning to the console
		/// </summary>
		/// <param name="message">The message to log.</param>
		public static void Warn(object message)
		{
			Logger.Warn(message);
		}

		/// <summary>
		/// logs a warning to the console with a context
		/// </summary>
		/// <param name="message">The message to log.</param>
		/// <param name="context">The <see cref="UnityEngine.Object"/> context.</param>
		public static void Warn(object message, UnityEngine.Object context)
		{
			Logger.Warn(message, context);
		}
		
		/// <summary>
		/// Logs a formatted warning to the console.
		/// </summary>
		/// <param name="filter">The <see cref="LogFilter"/> to apply to the message.</param>
		/// <param name="format">The format of the string to log.</param>
		/// <param name="args">The parameters to pass to the logging method.</param>
		public static void WarnF(LogFilter filter, string format, params object[] args)
		{
			Logger.WarnF(filter, format, args);
		}
		
		/// <summary>
		/// Logs a formatted warning to the console with a context.
		/// </summary>
		/// <param name="filter">The <see cref="LogFilter"/> to apply to the message.</param>
		/// <param name="context">The <see cref="UnityEngine.Object"/> context.</param>
		/// <param name="format">The format of the string to log.</param>
		/// <param name="args">The parameters to pass to the logging method.</param>
		public static void WarnF(LogFilter filter, UnityEngine.Object context, string format, params object[] args)
		{
			Logger.WarnF(filter, context, format, args);
		}

		public static void WarnF(string format, params object[] args)
		{
			Logger.WarnF(format, args);
		}

		public static void WarnF(UnityEngine.Object context, string format, params object[] args)
		{
			Logger.WarnF(context, format, args);
		}
		
		/// <summary>
		/// Logs an error to the console.
		/// </summary>
		/// <param name="filter">The <see cref="LogFilter"/> to apply to the message.</param>
		/// <param name="message">The message to log.</param>
		public static void Error(LogFilter filter, object message)
		{
			Logger.Error(filter, message);
		}
		
		/// <summary>
		/// Logs an error to the console with a context.
		/// </summary>
		/// <param name="filter">The <see cref="LogFilter"/> to apply to the message.</param>
		/// <param name="message">The message to log.</param>
		/// <param name="context">The <see cref="UnityEngine.Object"/> context.</param>
		public static void Error(LogFilter filter, object message, UnityEngine.Object context)
		{
			Logger.Error(filter, message, context);
		}

		/// <summary>
		/// Logs an error to the console
		/// </summary>
		/// <param name="message">The message to log.</param>
		public static void Error(object message)
		{
			Logger.Error(message);
		}

		/// <summary>
		/// Logs an error to the console with a context
		/// </summary>
		/// <param name="message">The message to log.</param>
		/// <param name="context">The <see cref="UnityEngine.Object"/> context.</param>
		public static void Error(object message, UnityEngine.Object context)
		{
			Logger.Error(message, context);
		}
		
		/// <summary>
		/// Logs a formatted error to the console.
		/// </summary>
		/// <param name="filter">The <see cref="LogFilter"/> to apply to the message.</param>
		/// <param name="format">The format of the string to log.</param>
		/// <param name="args">The parameters to pass to the logging method.</param>
		public static void ErrorF(LogFilter filter, string format, params object[] args)
		{
			Logger.ErrorF(filter, format, args);
		}
		
		/// <summary>
		/// Logs a formatted error to the console with a context.
		/// </summary>
		/// <param name="filter">The <see cref="LogFilter"/> to apply to the message.</param>
		/// <param name="context">The <see cref="UnityEngine.Object"/> context.</param>
		/// <param name="format">The format of the string to log.</param>
		/// <param name="args">The parameters to pass to the logging method.</param>
		public static void ErrorF(LogFilter filter, UnityEngine.Object context, string format, params object[] args)
		{
			Logger.ErrorF(filter, context, format, args);
		}

		public static void ErrorF(string format, params object[] args)
		{
			Logger.ErrorF(format, args);
		}

		public static void ErrorF(UnityEngine.Object context, string format, params object[] args)
		{
			Logger.ErrorF(context, format, args);
		}

		#endregion

		#region Attribute helpers
		
		/// <summary>
		/// The compiler supplies the argument at the call site only when the caller omits it. The
		/// returned value describes the caller, not this helper.
		/// </summary>
		public static string CallerMemberName([CallerMemberName] string memberName = "")
		{
			return memberName;
		}

		/// <summary>
		/// Holds the caller's source path as recorded at compile time, which may not exist on the
		/// machine running the code.
		/// </summary>
		public static string CallerFilePath([CallerFilePath] string sourceFilePath = "")
		{
			return sourceFilePath;
		}

		/// <summary>
		/// Returns the caller's line number. An explicit argument overrides it, and 0 appears only
		/// when a caller passes it.
		/// </summary>
		public static int CallerLineNumber([CallerLineNumber] int sourceLineNumber = 0)
		{
			return sourceLineNumber;
		}
		#endregion
	}
}
