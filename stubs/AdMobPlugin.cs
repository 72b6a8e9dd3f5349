// Stand-in for the AdMob ad plug-in: no ad is fetched or shown; it only keeps whether the banner
// would show.
public static class AdMobPlugin {
	public static bool bannerShown;

	public static void ShowBannerView() { bannerShown = true; }

	public static void HideBannerView() { bannerShown = false; }
}
