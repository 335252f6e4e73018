// Stand-in for the ads manager (ad services): each method prints "ads: METHOD" and shows nothing.
using UnityEngine;

public static class TsAdsManager
{
	public static void InitializeAdmobInterstitial () { Debug.Log ("ads: InitializeAdmobInterstitial"); }
	public static void ShowAdmobInterstitial () { Debug.Log ("ads: ShowAdmobInterstitial"); }
	public static void HideAdmob () { Debug.Log ("ads: HideAdmob"); }
	public static void VisibleAdmob () { Debug.Log ("ads: VisibleAdmob"); }
	public static void ShowUnityAd () { Debug.Log ("ads: ShowUnityAd"); }
	public static void ShowChartboost () { Debug.Log ("ads: ShowChartboost"); }
	public static void RateUs () { Debug.Log ("ads: RateUs"); }
}
