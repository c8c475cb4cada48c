using System;
using System.Threading;

namespace SOLNOTEC.Support
{
    // Periodic poll whose owner reports each result; failures are retried sooner, backing off up to backoffMaximum seconds
    public class SOLNOTECPolling : IDisposable
    {
        public Action onTimedout;

        // The longest wait in seconds after failed polls
        public int backoffMaximum = 60;

        private readonly object lockObject = new object();
        private readonly Timer timer;
        private int intervalSeconds;
        private int failures;
        private int schedules;
        private bool isDisposed;

        // Idle until Start
        public SOLNOTECPolling()
        {
            timer = new Timer(elapsed, null, Timeout.Infinite, Timeout.Infinite);
        }

        // (Re)starts polling every seconds
        public void Start(int seconds)
        {
            lock (lockObject)
            {
                intervalSeconds = seconds;
                failures = 0;
                schedule(seconds);
            }
        }

        // Polls at once
        public void PollNow()
        {
            lock (lockObject)
                schedule(0);
        }

        // The poll succeeded, the next one follows at the normal interval
        public void Succeeded()
        {
            lock (lockObject)
            {
                failures = 0;
                schedule(intervalSeconds);
            }
        }

        // The poll failed, the next one follows after 5, 10, 20 ... seconds, at most backoffMaximum
        public void Failed()
        {
            lock (lockObject)
            {
                failures++;
                schedule((int)Math.Min(5L << Math.Min(failures - 1, 16), Math.Max(1, backoffMaximum)));
            }
        }

        private void schedule(int seconds)
        {
            if (isDisposed)
                return;
            schedules++;
            timer.Change(seconds * 1000L, Timeout.Infinite);
        }

        private void elapsed(object state)
        {
            int before;
            lock (lockObject)
                before = schedules;
            try { onTimedout?.Invoke(); }
            catch { }
            // A callback that reported nothing keeps the normal interval
            lock (lockObject)
                if (schedules == before)
                    schedule(intervalSeconds);
        }

        public void Dispose()
        {
            lock (lockObject)
            {
                isDisposed = true;
                timer.Dispose();
            }
        }
    }
}
