/*
 * Maps Unity's current internet reachability to a short code string: carrier data gives the mobile
 * code, local area network gives the Wi-Fi code, and no reachability gives the no-network code.
 * Each read of Get checks reachability again.
 */
using UnityEngine;

namespace GarsaVik.HTTPService {
    public static class NetworkType {
        public const string NO_NETWORK = "NONC";
        public const string WIFI_NETWORK = "WIFI";
        public const string MOBILE_NETWORK = "MOB";

        public static string Get {
            get {
                // This stays empty only if reachability reports a value outside the three handled
                // cases.
                string type = string.Empty;
                switch (Application.internetReachability) {

                    case NetworkReachability.ReachableViaCarrierDataNetwork:
                        type = MOBILE_NETWORK;
                        break;
                    case NetworkReachability.ReachableViaLocalAreaNetwork:
                        type = WIFI_NETWORK;
                        break;
                    case NetworkReachability.NotReachable:
                        type = NO_NETWORK;
                        break;
                }

                return type;
            }
        }
    }
}
