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

        // P/Invoke declarations
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);
        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);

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
                return (double)(stopCount - startCount) / (double)frequency;
            }
        }

        public void WaitSeconds(double seconds) 
        {
            long ii, jj;
            QueryPerformanceCounter(out ii);
            QueryPerformanceCounter(out jj);
            double kk = (double)(jj - ii) / (double)frequency;
            while (kk < seconds) 
            {
                Application.DoEvents();
                QueryPerformanceCounter(out jj);
                kk = (double)(jj - ii) / (double)frequency;
            }
        }
    }
}
