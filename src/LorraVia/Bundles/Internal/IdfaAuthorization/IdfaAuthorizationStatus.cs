/*
 * Four tracking authorization states, named like the ATT listener callbacks.
 */
namespace LorraVia.Bundles.Internal.IdfaAuthorization
{
	internal enum IdfaAuthorizationStatus
	{
		NotDetermined,
		Restricted,
		Denied,
		Authorized
	}
}
