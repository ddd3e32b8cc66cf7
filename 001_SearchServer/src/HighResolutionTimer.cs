/*
 * Measures elapsed time and busy-waits, using Stopwatch ticks behind methods shaped like the Win32
 * performance-counter calls. Start and Stop each store a tick count, and ElapsedSeconds divides
 * their difference by the tick frequency, so Stop has to follow Start. WaitSeconds needs no Start
 * or Stop.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

namespace DalbeLia.SearchServer 
{
    internal class HighResolutionTimer 
    {
        // Stopwatch member variables
        private long startCount;
        private long stopCount;
        private readonly long frequency;

        // Stopwatch in place of the Kernel32 counter (not there under Mono)
        private static bool QueryPerformanceCounter(out long lpPerformanceCount) { lpPerformanceCount = System.Diagnostics.Stopwatch.GetTimestamp(); return true; }
        private static bool QueryPerformanceFrequency(out long lpFrequency) { lpFrequency = System.Diagnostics.Stopwatch.Frequency; return true; }

        public HighResolutionTimer() 
        {
            startCount = 0;
            stopCount = 0;
            if (QueryPerformanceFrequency(out frequency) == false) 
            {
                // high-performance counter not supported
                throw new Win32Exception();
            }
        }

        public void Start() 
        {
            // let waiting threads do their work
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
                // Ticks become seconds by dividing by ticks per second: with a difference of
                // 5,000,000 ticks at a frequency of 10,000,000, the result is 0.5.
                return (double)(stopCount - startCount) / (double)frequency;
            }
        }

        public void WaitSeconds(double seconds) 
        {
            long ii, jj;
            QueryPerformanceCounter(out ii);
            QueryPerformanceCounter(out jj);
            // ii stays fixed as the start of the wait, and each pass measures the time since then
            // against seconds.
            double kk = (double)(jj - ii) / (double)frequency;
            while (kk < seconds) 
            {
                // Pumping window messages keeps a Windows Forms UI responsive while the loop spins
                // without sleeping.
                Application.DoEvents();
                QueryPerformanceCounter(out jj);
                kk = (double)(jj - ii) / (double)frequency;
            }
        }
    }
}
