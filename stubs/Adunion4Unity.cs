// Stand-in for the Adunion4Unity ad SDK: it prints what it was asked and shows no ad.
public class Adunion4Unity
{
	public static readonly Adunion4Unity Instance = new Adunion4Unity();

	public void showBannerAd(int position) => System.Console.WriteLine("Ad: banner " + position);

	public void showInterstitialAd(string place) => System.Console.WriteLine("Ad: interstitial " + place);

	public void linkTo(string link) => System.Console.WriteLine("Ad: link " + link);
}
