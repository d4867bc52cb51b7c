/*
 * Limits interstitial ads for two triggers, end of game and music, each with its own counter.
 * Nothing is loaded or shown while PurchaseEric.statePurchaseVesionProBool is set. Start loads the
 * first ad. Each ad shown is logged to Analytics and recorded through MelnoVia.AddAction, and the
 * next ad is requested two seconds later.
 */
using UnityEngine;

public class Admob : MonoBehaviour {

    public int counterShowAds_endGame;
    public int counterShowAds_music;
    private const string MY_INTERSTISIALS_AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000000";
    private const string Application_Code = "ca-app-pub-0000000000000000~0000000000";
	// Use this for initialization
	void Start () {
        counterShowAds_endGame = 0;
        counterShowAds_music = -2;
        RequestInterstitial();
	}

    void Update () {
    }

    private void RequestInterstitial()
    {
        if(!PurchaseEric.statePurchaseVesionProBool)
        {
            AdmobPlugin.LoadInterstitialAd(Application_Code,MY_INTERSTISIALS_AD_UNIT_ID);
        }
        Debug.Log("RequestInterstitial");

    }

    public void ShowInterstitial_EndGame()
    {
        // At counter 0 to 4 an ad shows and the counter goes up, so five calls show ads. The sixth
        // call finds 5, shows nothing and resets to 0.
        if(counterShowAds_endGame < 5){
            counterShowAds_endGame ++;
            if(!PurchaseEric.statePurchaseVesionProBool)
            {
                AdmobPlugin.ShowInterstitialAd();
                Analytics.SetEventAnalytics(Analytics.Event.Ad_displayed);
                GameObject.FindWithTag("MelnoVia").GetComponent<MelnoVia>().AddAction("DisplayRequestPub");
            }
            // The reload is scheduled even for pro users; RequestInterstitial checks the purchase
            // flag again and loads nothing then.
            Invoke("RequestInterstitial",2f);
            Debug.Log("ShowInterstitial");

        }else{
            counterShowAds_endGame = 0;
        }

    }

    public void ShowInterstitial_Music()
    {
        // The counter starts at -2, so the first two calls show nothing. After that, counters 1 to
        // 4 show ads and 5 resets to 0 without one.
        counterShowAds_music ++;
        if( counterShowAds_music> 0 && counterShowAds_music < 5){
            if(!PurchaseEric.statePurchaseVesionProBool)
            {
                AdmobPlugin.ShowInterstitialAd();
                Analytics.SetEventAnalytics(Analytics.Event.Ad_displayed);
                GameObject.FindWithTag("MelnoVia").GetComponent<MelnoVia>().AddAction("DisplayRequestPub");
            }
            Invoke("RequestInterstitial",2f);
            Debug.Log("ShowInterstitial");

        }else if(counterShowAds_music >= 5)
        {
            counterShowAds_music = 0;
        }

    }
}
