/// <summary>
/// Requests that NativeParamBase carries to the platform plug-in.
/// </summary>
public enum NativeAction
{
	LoasdStore,
	InAppPurchase001,
	InAppPurchase002,
	InAppPurchase003,
	InAppPurchase004,
	MoreGame,
	ShowGameCenter,
	Rating
}
