// Stand-in for .NET 6's System.Threading.PeriodicTimer, which Mono's class library lacks. A tick
// that comes while nobody waits is kept, and several such ticks collapse into one.
using System.Threading.Tasks;

namespace System.Threading
{
    public sealed class PeriodicTimer : IDisposable
    {
        private readonly object gate = new();
        private readonly Timer timer;
        private TaskCompletionSource<bool>? waiter;
        private bool isTickPending;
        private bool isDisposed;

        public PeriodicTimer(TimeSpan period)
        {
            timer = new Timer(_ => Tick(), null, period, period);
        }

        /// <summary>
        /// True at the next tick, false once the timer is disposed; throws when the token is
        /// cancelled.
        /// </summary>
        public async ValueTask<bool> WaitForNextTickAsync(CancellationToken cancellationToken = default)
        {
            TaskCompletionSource<bool> next;
            lock (gate)
            {
                if (isDisposed)
                    return false;
                if (isTickPending)
                {
                    isTickPending = false;
                    return true;
                }
                next = waiter = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            }
            using (cancellationToken.Register(() => next.TrySetCanceled(cancellationToken)))
            {
                return await next.Task.ConfigureAwait(false);
            }
        }

        private void Tick()
        {
            lock (gate)
            {
                if (waiter is null)
                    isTickPending = true;
                else
                    waiter.TrySetResult(true);
                waiter = null;
            }
        }

        public void Dispose()
        {
            lock (gate)
            {
                isDisposed = true;
                timer.Dispose();
                waiter?.TrySetResult(false);
                waiter = null;
            }
        }
    }
}
