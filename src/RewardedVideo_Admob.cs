using GoogleMobileAds.Api;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class RewardedVideo_Admob : MonoBehaviour
{
    RewardBasedVideoAd rewardBasedVideoAd;
    public Text infoText;
    public string rewardedVideoID;
    public static RewardedVideo_Admob instance;
    public static bool rewardBasedEventHandlersSet = false;
    bool fail = false;
    public bool videoWatched;
    // Use this for initialization
    void Start()
    {
        videoWatched = false;
        rewardBasedVideoAd = RewardBasedVideoAd.Instance;

        // The flag is static, so the handlers are attached only once while this component lives;
        // OnDestroy takes them off again, so a reloaded scene's new component gets them. Without it
        // the shared ad instance would fire each handler several times.
        if (!rewardBasedEventHandlersSet)
        {
            rewardBasedVideoAd.OnAdRewarded += HandleOnAdRewarded;
            rewardBasedVideoAd.OnAdClosed += HandleOnAdClosed;
            rewardBasedVideoAd.OnAdFailedToLoad += HandleOnAdFailedToLoad;
            rewardBasedVideoAd.OnAdLeavingApplication += HandleOnAdLeavingApplication;
            rewardBasedVideoAd.OnAdLoaded += HandleOnAdLoaded;
            rewardBasedVideoAd.OnAdOpening += HandleOnAdOpening;
            rewardBasedVideoAd.OnAdStarted += handleOnAdStarted;
            rewardBasedEventHandlersSet = true;
            infoText.text = "Instance Created";
           
            
        }
        // Loading starts right away so an ad can be ready before the first show request.
        Reward_Video_Load();
    }
    
    void OnDestroy()
    {
        rewardBasedVideoAd.OnAdRewarded -= HandleOnAdRewarded;
        rewardBasedVideoAd.OnAdClosed -= HandleOnAdClosed;
        rewardBasedVideoAd.OnAdFailedToLoad -= HandleOnAdFailedToLoad;
        rewardBasedVideoAd.OnAdLeavingApplication -= HandleOnAdLeavingApplication;
        rewardBasedVideoAd.OnAdLoaded -= HandleOnAdLoaded;
        rewardBasedVideoAd.OnAdOpening -= HandleOnAdOpening;
        rewardBasedVideoAd.OnAdStarted -= handleOnAdStarted;
        rewardBasedEventHandlersSet = false;
    }

    public void Reward_Video_Load()
    {
        loadRewardVideoAd();
    }
    
    public void Reward_Video_Show()
    {
        showRewardVideoAd();
    }

    //This will load/cache new ads.
    private void loadRewardVideoAd()
    {
        rewardBasedVideoAd.LoadAd(new AdRequest.Builder().Build(), rewardedVideoID);
               
        infoText.text = "Loading...";
    }
    //This will call when are we will click on rewarded video button.
    private void showRewardVideoAd()
    {
        if (rewardBasedVideoAd.IsLoaded())
        {
            rewardBasedVideoAd.Show();
        }
        else
        {

            // No ad is ready, so after a 3.9 second wait all three continue chances are switched
            // off.
            StartCoroutine(showfail());
        }
        
    }

    #region EventHandlers for rewarded video

    //Do action after user completely watch rewarded video
    public void HandleOnAdRewarded(object sender, System.EventArgs args)
    {
        gameOver.instance.videoadd = true;

        // This needs an object tagged "Player" that carries a gameOver component, or the call
        // throws.
        GameObject.FindGameObjectWithTag("Player").GetComponent<gameOver>().GiveChance();
        infoText.text = "Rewarded";
     }
    // Called when an ad request has successfully loaded.
    public void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
        infoText.text = "Loaded";
    }

    // Called when an ad request failed to load.
    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        infoText.text = "Failed " + args.Message.ToString();
    }

    // Called when an ad is shown.
    public void HandleOnAdOpening(object sender, System.EventArgs args)
    {
    }

    public void handleOnAdStarted(object sender, System.EventArgs args)
    {
    }


    // Called when the ad is closed.
    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        infoText.text = "Closed";
        // The shown video is used up, so the next one is requested now.
        loadRewardVideoAd();

    }

    // Called when the ad click caused the user to leave the application.
    public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {
    }

    #endregion

    public void ResetScene()
    {
        // This loads the scene at build index 0.
        SceneManager.LoadScene(0);
    }

    public IEnumerator showfail()
    {
        yield return new WaitForSeconds(3.9f);
        gameOver.instance.chanceOne = false;
        gameOver.instance.chanceTwo = false;
        gameOver.instance.chanceThree = false;
    }

    public void fialpanelftn()
    {
        gamemanager.instance.SaveMePanel.SetActive(false);
        gamemanager.instance.GamePanel.SetActive(true);
        gamemanager.instance.failPanel.SetActive(true);
        fail = true;

        if (fail == true)
        {
            // GetInt returns 0 when "removeads" was never saved, so ads show by default.
            if (PlayerPrefs.GetInt("removeads") == 0)
            {
                AdsManager.Instance.ShowBannerAtTop();
                AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();
            }

            fail = false;
        }
    }

}
