/*
 * Implements ILogger on top of Unity's Debug console. Each message method first checks the master
 * switch, then checks whether any bit of the given filter is in ActiveFilters, and returns
 * silently if either check fails. Otherwise it prefixes "[FilterName] " and passes the text to
 * Debug.Log, LogWarning or LogError, or to their Format variants. Overloads with no filter
 * delegate to their filtered counterpart using LogFilter.Debug. A KspLog built directly starts
 * with logging off, because the bool defaults to false; GlobalLog switches it on after creating
 * one.
 */
using UnityEngine;

namespace KSP.Logging
{
	public class KspLog : ILogger
	{
		/// <summary>
		/// Only the enable and disable methods below change this bitfield.
		/// </summary>
		public LogFilter ActiveFilters { get; private set; }

		public bool IsLoggingEnabled { get; set; }

		public KspLog()
		{
			// All is -1, so every bit is set, including bits that no named flag uses.
			ActiveFilters = LogFilterUtil.All;
		}

		public void DisableAllFilters()
		{
			// Zero has no bits set, so IsFilterEnabled is false for every filter and every
			// filtered message is dropped.
			ActiveFilters = 0;
		}

		public void DisableFilter(LogFilter logFilter)
		{
			// Clears only the bits of logFilter. For example, All & ~Audio keeps every bit except
			// bit 3, and passing a combination clears each of its bits.
			ActiveFilters &= ~logFilter;
		}

		public void EnableAllFilters()
		{
			ActiveFilters = LogFilterUtil.All;
		}

		public void EnableFilter(LogFilter logFilter, bool overrideExisting = false)
		{
			if (overrideExisting)
			{
				// For example, EnableFilter(AI, true) leaves ActiveFilters as 2, so messages from
				// the filterless overloads, which use Debug, stop.
				ActiveFilters = logFilter;
				return;
			}

			ActiveFilters |= logFilter;
		}

		public bool IsFilterEnabled(LogFilter filter)
		{
			// Any overlap counts. With ActiveFilters = AI, passing AI | Audio returns true, while
			// passing 0 always returns false.
			return ((ActiveFilters & filter) != 0);
		}

		public void Log(LogFilter filter, object message)
		{
			if (!IsLoggingEnabled || !IsFilterEnabled(filter))
			{
				return;
			}
			Debug.Log(PrependTag(filter, message));
		}

		public void Log(LogFilter filter, object message, UnityEngine.Object context)
		{
			if (!IsLoggingEnabled || !IsFilterEnabled(filter))
			{
				return;
			}
			Debug.Log(PrependTag(filter, message), context);
		}

		public void Log(object message)
		{
			Log(LogFilter.Debug, message);
		}

		public void Log(object message, UnityEngine.Object context)
		{
			Log(LogFilter.Debug, message, context);
		}

		public void LogF(LogFilter filter, string format, params object[] args)
		{
			if (!IsLoggingEnabled || !IsFilterEnabled(filter))
			{
				return;
			}
			// The tag goes into the format string before Unity formats it, so args still fill the
			// caller's own placeholders after the prefix.
			Debug.LogFormat(PrependTag(filter, format), args);
		}

		public void LogF(LogFilter filter, UnityEngine.Object context, string format, params object[] args)
		{
			if (!IsLoggingEnabled || !IsFilterEnabled(filter))
			{
				return;
			}
			Debug.LogFormat(context, PrependTag(filter, format), args);
		}

		public void LogF(string format, params object[] args)
		{
			LogF(LogFilter.Debug, format, args);
		}

		public void LogF(UnityEngine.Object context, string format, params object[] args)
		{
			LogF(LogFilter.Debug, context, format, args);
		}

		public void Warn(LogFilter filter, object message)
		{
			if (!IsLoggingEnabled || !IsFilterEnabled(filter))
			{
				return;
			}
			Debug.LogWarning(PrependTag(filter, message));
		}

		public void Warn(LogFilter filter, object message, UnityEngine.Object context)
		{
			if (!IsLoggingEnabled || !IsFilterEnabled(filter))
			{
				return;
			}
			Debug.LogWarning(PrependTag(filter, message), context);
		}

		public void Warn(object message)
		{
			Warn(LogFilter.Debug, message);
		}

		public void Warn(object message, UnityEngine.Object context)
		{
			Warn(LogFilter.Debug, message, context);
		}

		public void WarnF(LogFilter filter, string format, params object[] args)
		{
			if (!IsLoggingEnabled || !IsFilterEnabled(filter))
			{
				return;
			}
			Debug.LogWarningFormat(PrependTag(filter, format), args);
		}

		public void WarnF(LogFilter filter, UnityEngine.Object context, string format, params object[] args)
		{
			if (!IsLoggingEnabled || !IsFilterEnabled(filter))
			{
				return;
			}
			Debug.LogWarningFormat(context, PrependTag(filter, format), args);
		}

		public void WarnF(string format, params object[] args)
		{
			WarnF(LogFilter.Debug, format, args);
		}

		public void WarnF(UnityEngine.Object context, string format, params object[] args)
		{
			WarnF(LogFilter.Debug, context, format, args);
		}

		public void Error(LogFilter filter, object message)
		{
			if (!IsLoggingEnabled || !IsFilterEnabled(filter))
			{
				return;
			}
			Debug.LogError(PrependTag(filter, message));
		}

		public void Error(LogFilter filter, object message, UnityEngine.Object context)
		{
			if (!IsLoggingEnabled || !IsFilterEnabled(filter))
			{
				return;
			}
			Debug.LogError(PrependTag(filter, message), context);
		}

		public void Error(object message)
		{
			Error(LogFilter.Debug, message);
		}

		public void Error(object message, UnityEngine.Object context)
		{
			Error(LogFilter.Debug, message, context);
		}

		public void ErrorF(LogFilter filter, string format, params object[] args)
		{
			if (!IsLoggingEnabled || !IsFilterEnabled(filter))
			{
				return;
			}
			Debug.LogErrorFormat(PrependTag(filter, format), args);
		}

		public void ErrorF(LogFilter filter, UnityEngine.Object context, string format, params object[] args)
		{
			if (!IsLoggingEnabled || !IsFilterEnabled(filter))
			{
				return;
			}
			Debug.LogErrorFormat(context, PrependTag(filter, format), args);
		}

		public void ErrorF(string format, params object[] args)
		{
			ErrorF(LogFilter.Debug, format, args);
		}

		public void ErrorF(UnityEngine.Object context, string format, params object[] args)
		{
			ErrorF(LogFilter.Debug, context, format, args);
		}

		private string PrependTag(LogFilter filter, object message)
		{
			// With [Flags], a combined filter prints its names joined by commas, for example "[AI,
			// Audio]". A null message leaves nothing after the tag.
			return string.Format("[{0}] {1}", filter.ToString(), message);
		}
	}
}
