// Stand-in for the Google Mobile Ads plugin and its settings asset: the game only names the
// GoogleMobileAds.Api namespace, stores its ad unit ids in GoogleMobileAdSettings and picks a
// banner size for UM_AdManager. The ids are kept, nothing is requested.
namespace GoogleMobileAds.Api
{
	// The game imports this namespace but uses none of its types.
	internal static class Namespace { }
}

public enum GADBannerSize { BANNER, SMART_BANNER }

public class GoogleMobileAdSettings
{
	public static readonly GoogleMobileAdSettings Instance = new GoogleMobileAdSettings();

	public string Android_BannersUnitId, Android_InterstisialsUnitId, Android_RewardedVideoAdUnitId;
	public string IOS_BannersUnitId, IOS_InterstisialsUnitId, IOS_RewardedVideoAdUnitId;
	public string WP8_BannersUnitId, WP8_InterstisialsUnitId, WP8_RewardedVideoAdUnitId;
}
