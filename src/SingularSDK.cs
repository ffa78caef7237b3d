/*
 * Declares three callback interfaces, each receiving a conversion value, a deep link string, or
 * link parameters.
 */
using UnityEngine;

public interface SingularConversionValueUpdatedHandler
{
    void OnConversionValueUpdated(int value);
}

public interface SingularDeferredDeepLinkHandler
{
    void OnDeferredDeepLink(string deepLink);
}

public interface SingularLinkHandler
{
    void OnSingularLinkResolved(SingularLinkParams linkParams);
}
