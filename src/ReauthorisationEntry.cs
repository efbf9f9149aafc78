/*
 * Pairs a tablet command with an expiry window in seconds; HasExpired reports whether more than
 * that many seconds have passed since the last reset.
 */
using PRIRORA.NetworkTypes.TabletBridge;
using System;

namespace PRIRORA.LiveTabletBridge
{
    internal class ReauthorisationEntry
    {
        /// <summary>
        /// Stays at DateTime.MinValue until the first reset, so HasExpired returns true before
        /// then.
        /// </summary>
        private DateTime m_expiryCountdownStartTime;
        private readonly int m_expiryCountdownTimeSecs;

        public TabletCommandValueEventArgs Command { get; private set; }
        
        public ReauthorisationEntry(TabletCommandValueEventArgs command, int expiryCountdownTimeSecs)
        {
            Command = command;
            m_expiryCountdownTimeSecs = expiryCountdownTimeSecs;
        }

        public void ResetExpiryCountdown()
        {
            m_expiryCountdownStartTime = DateTime.Now;
        }

        public bool HasExpired()
        {
            return (DateTime.Now.Subtract(m_expiryCountdownStartTime).TotalSeconds > m_expiryCountdownTimeSecs);
        }
    }
}
