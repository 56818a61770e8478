// Stand-in for the AdMob banner plug-in: there is no ad service here, a shown banner is one printed line.
public class AndroidAdMobBannerInterstitial : UnityEngine.MonoBehaviour
{
    public void ShowBanner() { System.Console.WriteLine("Banner ad shown"); }
}
