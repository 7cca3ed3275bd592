using System;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Holds the Beta Version and expiry information.
    /// </summary>
    internal class MStudioAssemblyInfo
    {
        public const string Version = "8.0.11.16";

        internal readonly static DateTime StartDate = new DateTime(2007, 12, 29);
        internal readonly static DateTime ExpireDate = new DateTime(2008, 3, 1);

        public static bool IsBetaExpired()
        {
            DateTime now = System.DateTime.Now;
            return (now >= ExpireDate) || (now < StartDate);
        }
    }
}
