/*
 * Provides one shared TraceSource filtered at Warning and a stopwatch that starts when
 * constructed; Report stops it and then logs, LapTime logs while it runs, each formatting elapsed
 * milliseconds as {0}.
 */
using System;
using System.Diagnostics;

namespace EvvoDex.Core.Common
{
	#region Trace & Debug

	public class Trace
	{
		public static TraceSource Core = new TraceSource("Core_TraceSource", SourceLevels.Warning);
	}

	public class MyStopwatch : Stopwatch
	{
		public static MyStopwatch Instance = new MyStopwatch();

		public MyStopwatch()
		{
			Start();
		}

		public void Report(string fmt)
		{
			Stop();
			LapTime(fmt);
		}

		public void LapTime(string fmt)
		{
			Trace.Core.TraceEvent(TraceEventType.Warning, 0, String.Format(fmt, ElapsedMilliseconds));
		}
	}

	#endregion
}
