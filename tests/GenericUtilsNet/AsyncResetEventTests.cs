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
            e.Set();
            Assert.True(e.WaitAsync().IsCompleted);
            Assert.False(e.WaitAsync().IsCompleted);
        }

        [Fact]
        public void AutoResetWaitIsCancelledByItsToken()
        {
            var cts = new CancellationTokenSource();
            var wait = new AsyncAutoResetEvent().WaitAsync(cts.Token);
            cts.Cancel();
            Assert.True(wait.IsCanceled);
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
            e.Reset();
            Assert.False(e.WaitAsync().IsCompleted);
        }
    }
}
