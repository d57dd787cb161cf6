using System;

namespace Evlevex
{
    public static class WEC7DateTime
    {
        /// <summary>
        /// On WinCE the UTC offset is added to the local time. With an offset of +1 h, 13:00
        /// becomes 14:00. Elsewhere this is plain DateTime.Now.
        /// </summary>
        public static DateTime Now
        {
            get
            {
                DateTime ret = DateTime.Now;
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    //WEC7 is correcting for UTC off-set and then don't returning a UTC time, which is not a very useful behaviour
                    ret += TimeZone.CurrentTimeZone.GetUtcOffset(ret);
                }
                
                return ret;
            }
        }

        public static DateTime RemoveTZUtcOffset(DateTime dt)
        {
            //This method should be used when setting SystemTime to remove the spurious Offset we had to add to get the correct local time
            if (Environment.OSVersion.Platform == PlatformID.WinCE) dt -= TimeZone.CurrentTimeZone.GetUtcOffset(dt);
            return dt;
        }
    }
}
