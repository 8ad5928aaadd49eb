/*
 * Defines the logging categories as single-bit flags, so they can be combined with | and tested
 * with &, plus a mask that enables all of them.
 */
using System;

namespace KSP.Logging
{
	[Serializable, Flags]
	public enum LogFilter
	{
		Debug = (1 << 0),
		AI = (1 << 1),
		Animation = (1 << 2),
		Audio = (1 << 3),
		Camera = (1 << 4),
		Editor = (1 << 5),
		Events = (1 << 6),
		Gameplay = (1 << 7),
		General = (1 << 8),
		Graphics = (1 << 9),
		Input = (1 << 10),
		IO = (1 << 11),
		Lighting = (1 << 12),
		Localization = (1 << 13),
		Networking = (1 << 14),
		Navigation = (1 << 15),
		Physics = (1 << 16),
		Serialization = (1 << 17),
		Settings = (1 << 18),
		System = (1 << 19),
		Terrain = (1 << 20),
		UI = (1 << 21),
		Flight = (1 << 22),
		Simulation = (1 << 23),
		VAB = (1 << 24),
		VFX = (1 << 25),
		Lua = (1 << 26),
		FloatingOrigin = (1 << 27),
		UserMod = (1 << 28)
	}

	public static class LogFilterUtil
	{
		/// <summary>
		/// Casting -1 sets all 32 bits, so this mask covers every named flag as well as the unused
		/// bits 29 to 31.
		/// </summary>
		public static LogFilter All = (LogFilter)(-1);
	}
}
