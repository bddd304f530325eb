/*
 * Checks the awaitable reset events by reading each task's state right after Set or Reset, so the
 * tests expect Set to complete a waiting task before it returns.
 */
using System;
using System.Threading;
using GenericUtilsNet;
using Xunit;

namespace Tests.GenericUtilsNet
{
    public class AsyncResetEventTests
    {
        [Fact]
        public void AutoResetReleasesOneWaiterPerSet()
        {
            var e = new AsyncAutoResetEvent();
            // Waiters are released in the order they called WaitAsync: the first Set completes
            // first, and second keeps waiting.
            var first = e.WaitAsync();
            var second = e.WaitAsync();
            e.Set();
            Assert.True(first.IsCompleted);
            Assert.False(second.IsCompleted);
            e.Set();
            Assert.True(second.IsCompleted);
        }

        [Fact]
        public void AutoResetKeepsOneSignalForTheNextWait()
        {
            var e = new AsyncAutoResetEvent();
            e.Set();
            // A second Set with no waiter adds nothing: only one later wait completes, not two.
            e.Set();
            Assert.True(e.WaitAsync().IsCompleted);
            Assert.False(e.WaitAsync().IsCompleted);
        }

        [Fact]
        public void AutoResetWaitIsCancelledByItsToken()
        {
            var cts = new CancellationTokenSource();
            var e = new AsyncAutoResetEvent();
            var wait = e.WaitAsync(cts.Token);
            // Cancelling removes the waiter, so the later Set is kept for the next WaitAsync and
            // is not spent on the cancelled task.
            cts.Cancel();
            Assert.True(wait.IsCanceled);
            e.Set();
            Assert.True(e.WaitAsync().IsCompleted);
        }

        [Fact]
        public void AutoResetWaitLetsGoOfItsTokenWhenReleased()
        {
            var cts = new CancellationTokenSource();
            var e = new AsyncAutoResetEvent();
            WeakReference released = null;
            // The wait is made on a thread of its own, so that no stack slot here keeps it alive.
            var thread = new Thread(() => { var wait = e.WaitAsync(cts.Token); e.Set(); released = new WeakReference(wait); });
            thread.Start();
            thread.Join();
            // Once the thread has ended, only the event or the token's registration could still
            // reach the task; IsAlive false shows that releasing it dropped both.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.False(released.IsAlive);
            // Keeps cts reachable until after the check, so any registration it held on the task
            // would have kept that task alive.
            GC.KeepAlive(cts);
        }

        [Fact]
        public void ManualResetReleasesEveryWaitUntilReset()
        {
            var e = new AsyncManualResetEvent();
            var before = e.WaitAsync();
            Assert.False(before.IsCompleted);
            e.Set();
            Assert.True(before.IsCompleted);
            Assert.True(e.WaitAsync().IsCompleted);
            // Reset returns the event to the unsignalled state, so waits made after it pend again.
            e.Reset();
            Assert.False(e.WaitAsync().IsCompleted);
        }
    }
}
