/*
 * Throttles heartbeat calls through one shared instance: a caller registers a delegate with
 * SetHeartbeatFunction, then calls SendHeartbeat as often as it likes, and the delegate runs only
 * once enough milliseconds have passed since its last run.
 */
using System;

namespace HardwareAbstractionLayer
{
    public class HeartbeatSender
    {
        public delegate void HeartbeatDelegate();

        #region Instance management

        private static HeartbeatSender instance = null;

        private HeartbeatSender()
        { }

        public static HeartbeatSender Instance
        {
            get
            {

                if (instance == null)
                {
                    instance = new HeartbeatSender();
                }
                return instance;
            }
        }

        #endregion


        #region Fields
        private HeartbeatDelegate hbDelegate;

        private int lastHeartbeat;

        public double HeartbeatTimeout;
        #endregion

        public void SetHeartbeatFunction(HeartbeatDelegate heartbeatDelegate)
        {
            hbDelegate = heartbeatDelegate;
        }

        public void SendHeartbeat()
        {
            if (hbDelegate != null)
            {
                // The cast truncates before multiplying, so HeartbeatTimeout 2.7 gives 2 * 100 =
                // 200 ms between calls.
                if ((Environment.TickCount - lastHeartbeat) >= ((int)HeartbeatTimeout * 100))
                {
                    hbDelegate();
                    // The time is taken after the delegate returns, so the wait counts from the
                    // end of the last heartbeat.
                    lastHeartbeat = Environment.TickCount;
                }
            }
        }
    }
}
