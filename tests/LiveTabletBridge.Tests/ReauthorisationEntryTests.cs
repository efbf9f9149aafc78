/*
 * Checks that an entry counts as expired until its countdown is first reset, and that after a
 * reset a 1800 second entry is live while a 0 second entry has expired after a short sleep.
 */
using System.Threading;
using PRIRORA.LiveTabletBridge;
using Xunit;

namespace LiveTabletBridge.Tests
{
    public class ReauthorisationEntryTests
    {
        [Fact]
        public void EntryExpiresBeforeResetAndOnlyAfterItsSecondsOnceReset()
        {
            var longEntry = new ReauthorisationEntry(null, 1800);
            Assert.True(longEntry.HasExpired());
            longEntry.ResetExpiryCountdown();
            Assert.False(longEntry.HasExpired());

            var shortEntry = new ReauthorisationEntry(null, 0);
            shortEntry.ResetExpiryCountdown();
            // The sleep lets time pass beyond the zero-second length.
            Thread.Sleep(20);
            Assert.True(shortEntry.HasExpired());
        }
    }
}
