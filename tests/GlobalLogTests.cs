/*
 * Tests GlobalLog by capturing Console.Out and Console.Error in string writers and comparing the
 * lines they collect. Plain logs land in output as "[Filter] message". Warnings and errors land in
 * errors. The tests also show how filters, the master switch and a swapped or null Logger change
 * which lines appear.
 */
using System;
using System.Diagnostics;
using System.IO;
using KSP.Logging;
using Xunit;

namespace KSP.Logging.Tests
{
	/// <summary>
	/// GlobalLog and the console are process-wide, so these tests share one class (one xunit
	/// collection, never run in parallel) and put both back after each test.
	/// </summary>
	public class GlobalLogTests : IDisposable
	{
		/// <summary>
		/// Field initializers run before the constructor, so these hold the logger and streams that
		/// were in place before the redirection.
		/// </summary>
		private readonly ILogger originalLogger = GlobalLog.Logger;
		private readonly TextWriter originalOut = Console.Out;
		private readonly TextWriter originalError = Console.Error;
		private readonly StringWriter output = new StringWriter();
		private readonly StringWriter errors = new StringWriter();
		private readonly UnityEngine.Object context = new UnityEngine.Object();

		public GlobalLogTests()
		{
			Console.SetOut(output);
			Console.SetError(errors);
		}

		public void Dispose()
		{
			GlobalLog.Logger = originalLogger;
			// Filters and the switch are reset to all on rather than to saved values, so filters a
			// test left off do not reach the next test.
			GlobalLog.EnableAllFilters();
			GlobalLog.IsLoggingEnabled = true;
			Console.SetOut(originalOut);
			Console.SetError(originalError);
		}

		#region tests

		[Fact]
		public void LogPrintsTaggedMessage()
		{
			GlobalLog.Log(LogFilter.Networking, "msg");
			GlobalLog.Log(LogFilter.Networking, "msg", context);
			GlobalLog.Log("msg");
			GlobalLog.Log("msg", context);

			// Calls without a filter are tagged Debug, and passing a context leaves the printed
			// line unchanged.
			Assert.Equal(new[] { "[Networking] msg", "[Networking] msg", "[Debug] msg", "[Debug] msg" }, Lines(output));
		}

		[Fact]
		public void FormattedCallsFillInArgs()
		{
			GlobalLog.LogF(LogFilter.IO, "x={0}", 5);
			GlobalLog.WarnF(LogFilter.IO, "x={0}", 5);
			GlobalLog.ErrorF(LogFilter.IO, context, "x={0}", 5);

			Assert.Equal(new[] { "[IO] x=5" }, Lines(output));
			// Only LogF reaches output. The Warning: and Error: prefixes come before the tag.
			Assert.Equal(new[] { "Warning: [IO] x=5", "Error: [IO] x=5" }, Lines(errors));
		}

		[Fact]
		public void WarningsAndErrorsSkipPlainLog()
		{
			GlobalLog.Warn(LogFilter.General, "w");
			GlobalLog.Error("e", context);

			Assert.Empty(Lines(output));
			Assert.Equal(new[] { "Warning: [General] w", "Error: [Debug] e" }, Lines(errors));
		}

		[Fact]
		public void FiltersDropAndRestoreCategories()
		{
			GlobalLog.DisableFilter(LogFilter.Audio);
			GlobalLog.Log(LogFilter.Audio, "dropped");
			GlobalLog.Log(LogFilter.IO, "kept");
			GlobalLog.EnableFilter(LogFilter.Audio);
			GlobalLog.Log(LogFilter.Audio, "back");

			GlobalLog.DisableAllFilters();
			// DisableAllFilters clears the categories but leaves the master switch on, so the
			// filters alone drop the Error below.
			Assert.True(GlobalLog.IsLoggingEnabled);
			GlobalLog.Error(LogFilter.IO, "dropped");
			GlobalLog.EnableAllFilters();
			GlobalLog.Log(LogFilter.IO, "all back");

			Assert.Equal(new[] { "[IO] kept", "[Audio] back", "[IO] all back" }, Lines(output));
			Assert.Empty(Lines(errors));
		}

		[Fact]
		public void FilterMatchesAnyOverlappingBit()
		{
			var log = new KspLog();
			log.EnableFilter(LogFilter.IO, true);

			Assert.Equal(LogFilter.IO, log.ActiveFilters);
			// A mask passes if any of its bits is enabled, so IO|Audio passes with only IO on,
			// while 0 shares no bit and fails.
			Assert.True(log.IsFilterEnabled(LogFilter.IO | LogFilter.Audio));
			Assert.False(log.IsFilterEnabled(LogFilter.Audio));
			Assert.False(log.IsFilterEnabled(0));
		}

		[Fact]
		public void SwitchSilencesEverything()
		{
			GlobalLog.IsLoggingEnabled = false;
			GlobalLog.Log(LogFilter.IO, "dropped");
			GlobalLog.WarnF("dropped {0}", 1);
			GlobalLog.IsLoggingEnabled = true;
			GlobalLog.Log(LogFilter.IO, "back");

			Assert.Equal(new[] { "[IO] back" }, Lines(output));
			Assert.Empty(Lines(errors));
		}

		[Fact]
		public void SwappedLoggerTakesCallsAndNullFallsBack()
		{
			var custom = new KspLog { IsLoggingEnabled = true };
			custom.EnableFilter(LogFilter.Audio, true);
			GlobalLog.Logger = custom;
			GlobalLog.Log(LogFilter.IO, "dropped");
			GlobalLog.Log(LogFilter.Audio, "custom");

			GlobalLog.Logger = null;
			// After Logger is set to null, the next call builds a new KspLog, which first logs its
			// own creation under the System tag and, unlike custom, lets IO through.
			GlobalLog.Log(LogFilter.IO, "fresh");

			Assert.Equal(new[] { "[Audio] custom", "[System] Created new logger from fallback type KSP.Logging.KspLog", "[IO] fresh" }, Lines(output));
			Assert.NotSame(custom, GlobalLog.Logger);
		}

		[Fact]
		public void CallerHelpersDescribeTheCaller()
		{
			Assert.Equal(nameof(CallerHelpersDescribeTheCaller), GlobalLog.CallerMemberName());
			Assert.EndsWith("GlobalLogTests.cs", GlobalLog.CallerFilePath());
			// StackFrame 0 reports this line, so CallerLineNumber must give the line of its own
			// call site.
			Assert.Equal(new StackFrame(0, true).GetFileLineNumber(), GlobalLog.CallerLineNumber());
		}

		#endregion

		private static string[] Lines(StringWriter writer)
		{
			// RemoveEmptyEntries drops the empty piece after the trailing newline, so a writer
			// that got nothing yields an empty array.
			return writer.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		}
	}
}
