// STAND-IN FOR THE CHARTBOOST ADS SDK: THERE IS NO AD SERVICE HERE, SO IT SHOWS NOTHING
namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation GameOver = new CBLocation();
	}

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) { }
	}
}
