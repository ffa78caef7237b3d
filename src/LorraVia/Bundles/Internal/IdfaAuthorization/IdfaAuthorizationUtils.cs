/*
 * Reports whether ATT is enabled. IsAttEnabled always returns false, with no platform check.
 */
using LorraVia.Bundles.Internal.PrivacyHelpers;
using UnityEngine;

namespace LorraVia.Bundles.Internal.IdfaAuthorization
{
    public static class IdfaAuthorizationUtils
    {
        public static bool IsAttEnabled()
        {
            return false;
        }
    }
}
