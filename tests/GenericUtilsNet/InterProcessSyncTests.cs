/*
 * Checks the file-based lock shared between instances that use one path.
 */
using System;
using System.IO;
using GenericUtilsNet;
using Xunit;

namespace Tests.GenericUtilsNet
{
    public class InterProcessSyncTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary path, and Dispose deletes it.
        /// </summary>
        private readonly string _name = Path.Combine(Path.GetTempPath(), "ipsync-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => File.Delete(_name);

        [Fact]
        public void SecondHolderIsRefusedUntilRelease()
        {
            using var first = new InterProcessSync(_name);
            using var second = new InterProcessSync(_name);
            Assert.True(first.AcquireLock());
            // A second instance on the same path is refused while the first holds the lock, and
            // succeeds after Release.
            Assert.False(second.AcquireLock());
            first.Release();
            Assert.True(second.AcquireLock());
        }

        [Fact]
        public void AcquiringTwiceThrows()
        {
            using var sync = new InterProcessSync(_name);
            sync.AcquireLock();
            // Acquiring again on the instance that already holds the lock throws rather than
            // returning false.
            Assert.Throws<InvalidOperationException>(() => sync.AcquireLock());
        }
    }
}
