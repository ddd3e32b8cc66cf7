/*
 * Times a span in seconds: Start and Stop record Stopwatch timestamps, and ElapsedSeconds divides
 * their difference by the tick frequency read once in the constructor, so it should be read after
 * Stop.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;

namespace DalbeLia.Importer
{
	internal class PerformanceTimer
	{
	    private long startCount;
	    private long stopCount;
	    private long frequency;

	    // kernel32 is not there under Mono: Stopwatch reads the same counter (QueryPerformanceCounter on Windows)
	    private static bool QueryPerformanceCounter(out long lpPerformanceCount)
	    {
	        lpPerformanceCount = System.Diagnostics.Stopwatch.GetTimestamp();
	        return true;
	    }

	    private static bool QueryPerformanceFrequency(out long lpFrequency)
	    {
	        lpFrequency = System.Diagnostics.Stopwatch.Frequency;
	        return true;
	    }

	    public PerformanceTimer()
		{
			startCount = 0L;
			stopCount = 0L;
			if (!QueryPerformanceFrequency(out frequency))
			{
				throw new Win32Exception();
			}
		}

		public void Start()
		{
			// Sleep(0) gives up the rest of the time slice just before the start stamp is taken.
			Thread.Sleep(0);
			QueryPerformanceCounter(out startCount);
		}

		public void Stop()
		{
			QueryPerformanceCounter(out stopCount);
		}

		public double ElapsedSeconds
		{
			get
			{
				return (double)(stopCount - startCount) / (double)frequency;
			}
		}
	}
}
