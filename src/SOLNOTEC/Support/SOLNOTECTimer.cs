using System;
using System.Threading;

namespace SOLNOTEC.Support
{
    // A timer that starts when it is made and calls back once, or repeatedly, until disposed
    public class SOLNOTECTimer : IDisposable
    {
        public delegate void onElapsed(object sender);

        public Action<string, Exception> onException;

        private readonly onElapsed callback;
        private readonly Timer timer;
        private volatile bool isDisposed;

        // The interval is in seconds, or in milliseconds when inMilliseconds is set
        public SOLNOTECTimer(onElapsed callback, double interval, bool repeat, bool inMilliseconds)
        {
            this.callback = callback;
            long dueTime = (long)Math.Min(Math.Max(0d, inMilliseconds ? interval : interval * 1000d), 4294967294d);
            timer = new Timer(elapsed, null, dueTime, repeat ? Math.Max(1L, dueTime) : Timeout.Infinite);
        }

        private void elapsed(object state)
        {
            if (isDisposed)
                return;
            try { callback?.Invoke(this); }
            catch (Exception ex) { onException?.Invoke("Exception SOLNOTECTimer.elapsed", ex); }
        }

        // Cancels the timer, no callback follows
        public void Dispose()
        {
            isDisposed = true;
            timer.Dispose();
        }
    }
}
