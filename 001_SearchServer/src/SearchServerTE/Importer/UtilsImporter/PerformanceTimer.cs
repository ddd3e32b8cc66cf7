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

	    [DllImport("Kernel32.dll")]
	    private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

	    [DllImport("Kernel32.dll")]
	    private static extern bool QueryPerformanceFrequency(out long lpFrequency);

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
