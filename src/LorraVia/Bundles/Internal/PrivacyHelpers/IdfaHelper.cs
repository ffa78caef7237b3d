using UnityEngine;

namespace LorraVia.Bundles.Internal.PrivacyHelpers
{
    public static class IdfaHelper
    {
        /// <summary>
        /// Being const, this value is compiled into calling assemblies, so changing it requires
        /// rebuilding them.
        /// </summary>
        public const string LimitedAdTrackingId = "00000000-0000-0000-0000-000000000000";

        /// <summary>
        ///     Call the method with your function to get the IDFA and its tracking status.
        /// </summary>
        public static void RequestAdvertisingId(RequestAdvertisingIdCallback callBack,
            bool forceZerosForLimitedAdTrackingIos, bool forceZerosForLimitedAdTrackingAndroid)
        {
        }

        /// <summary>
        /// Declared inside IdfaHelper, so callers name it as
        /// IdfaHelper.RequestAdvertisingIdCallback.
        /// </summary>
        public delegate void RequestAdvertisingIdCallback(string advertisingId, bool trackingEnabled, string error);

    }
}
