/*
 * Requests and shows Google Mobile Ads banner and interstitial ads around the golf levels. Start
 * adds logging handlers to the shared reward video instance and reads the saved level. It then
 * creates and loads one interstitial and one banner, hides the banner and marks a few levels for
 * an interstitial. Each frame, Update watches Levels, MenuCanvas and four menu buttons. It shows
 * the interstitial on level completion or on a button touch, and shows the banner only while a
 * completed level's map is open. Every ad callback only prints a log line. The banner is destroyed
 * before scene "1" reloads, since each Start creates new ads.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	/// <summary>
	/// Public so Levels can destroy it before reloading the scene.
	/// </summary>
	public BannerView bannerView;
	private InterstitialAd interstitial;
	private NativeExpressAdView nativeExpressAdView;
	private RewardBasedVideoAd rewardBasedVideo;
	/// <summary>
	/// Smoothed frame time, updated in Update.
	/// </summary>
	private float deltaTime = 0.0f;
    private static string outputMessage = string.Empty;
	/// <summary>
	/// loadInterstitial marks a level that shows an interstitial on completion. bannerShow
	/// remembers whether the banner is shown, so Show and Hide are called only when that changes.
	/// </summary>
	bool loadInterstitial, bannerShow;
	public Levels levels;
	int level;
	public MenuCanvas menuCanvas;
	public TouchDetection continueButton, easyButton, mediumButton, hardButton;

	public static string OutputMessage
	{
		set { outputMessage = value; }
	}

	public void Start() 
	{
		// RewardBasedVideoAd.Instance is a shared instance whose handlers are added here, so
		// RequestRewardBasedVideo must not run before Start.
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
		rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

		// A fresh install has no Level key and PlayerPrefs returns 0, which is treated as level 1,
		// as Levels also does.
		level = PlayerPrefs.GetInt("Level");
		
		if (level == 0)
		{
			level = 1;
		}
		
		RequestInterstitial();
		RequestBanner();
		// Hide must come after RequestBanner, which assigns bannerView. The banner loads now but
		// stays hidden until Update shows it.
		bannerView.Hide();
		
		// The level is read once here, so loadInterstitial reflects the level the scene was loaded
		// with. When Levels advances the level in place below 21, this does not change. Levels 2,
		// 7, 14, 17 and 18 set it.
		switch (level)
		{
			case 2:
				loadInterstitial = true;
				break;
			case 7:
				loadInterstitial = true;
				break;
			case 14:
				loadInterstitial = true;
				break;
			case 17:
				loadInterstitial = true;
				break;
			case 18:
				loadInterstitial = true;
				break;
		}
	}

	/// <summary>
	/// Destroys the banner and the interstitial before reloading scene "1" because Start makes new
	/// ones each time; Levels destroys the banner before its reloads.
	/// </summary>
	public void DestroyAndReload()
	{
		bannerView.Destroy();
		interstitial.Destroy();
		SceneManager.LoadScene("1");
	}

    public void Update() 
	{
		// Exponential moving average with weight 0.1: from 0.016 with a 0.026 frame it becomes
		// 0.016 + (0.026 − 0.016) × 0.1 = 0.017.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		
		// This repeats on every frame where both flags are true, and ShowInterstitial checks
		// IsLoaded each time.
		if (loadInterstitial && levels.nextLevel)
		{
			ShowInterstitial();
		}		
		
		// Both branches need levelComplete, so the banner stays hidden during play. bannerShow
		// makes Show and Hide fire once per change.
		if (levels.levelComplete == true && menuCanvas.levelsMapOpened == true && bannerShow == false)
		{	
			bannerShow = true;
			bannerView.Show();
		}
		
		else if (levels.levelComplete == true && menuCanvas.levelsMapOpened == false &&bannerShow == true)
		{
			bannerShow = false;
			bannerView.Hide();
		}
		
		// Each of the four buttons calls ShowInterstitial on any frame where its touchStart is
		// true.
		if (continueButton.touchStart)
		{
			ShowInterstitial();
		}
		
		if (easyButton.touchStart)
		{
			ShowInterstitial();
		}
		
		if (mediumButton.touchStart)
		{
			ShowInterstitial();
		}
		
		if (hardButton.touchStart)
		{
			ShowInterstitial();
		}
	}
	
	private AdRequest CreateAdRequest() 
	{
		// Every ad request is built here, so targeting, test devices, keywords and extras change
		// for all ad types at once.
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}

	private void RequestBanner() 
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";		

		// SmartBanner adapts its size to the screen width, and the banner is placed at the bottom.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		
		// Handlers are attached before LoadAd so that the load result events reach them.
		bannerView.OnAdLoaded += this.HandleAdLoaded;
		bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		bannerView.OnAdOpening += this.HandleAdOpened;
		bannerView.OnAdClosed += this.HandleAdClosed;
		bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

		AdRequest request = this.CreateAdRequest();
		
		bannerView.LoadAd(request);

	}
	
	private void RequestInterstitial() 
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

		// The interstitial is created and loaded only here, once per Start, and ShowInterstitial
		// relies on IsLoaded for every later show.
		interstitial = new InterstitialAd(adUnitId);
		
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += HandleInterstitialOpened;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
				
		AdRequest request = this.CreateAdRequest();
		
		interstitial.LoadAd(request);
	}
	
	private void RequestNativeExpressAdView() 
		{
		string adUnitId = string.Empty;
		// A 320 by 150 native express view at the top, wired and loaded in the same order as the
		// banner.
		nativeExpressAdView = new NativeExpressAdView(adUnitId, new AdSize(320, 150), AdPosition.Top);
		nativeExpressAdView.OnAdLoaded += this.HandleNativeExpressAdLoaded;
		nativeExpressAdView.OnAdFailedToLoad += this.HandleNativeExpresseAdFailedToLoad;
		nativeExpressAdView.OnAdOpening += this.HandleNativeExpressAdOpened;
		nativeExpressAdView.OnAdClosed += this.HandleNativeExpressAdClosed;
		nativeExpressAdView.OnAdLeavingApplication += this.HandleNativeExpressAdLeftApplication;

		AdRequest request = this.CreateAdRequest();

		nativeExpressAdView.LoadAd(request);
	}
	
	private void RequestRewardBasedVideo()
	{
		string adUnitId = string.Empty;


		// Loads into the shared instance set up in Start, passing the ad unit id apart from the
		// request.
		rewardBasedVideo.LoadAd(this.CreateAdRequest(), adUnitId);
	}

    private void ShowInterstitial() 
	{
        // Until loading finishes, showing is skipped with a log line, so early calls from Update
        // do nothing.
        if (interstitial.IsLoaded()) 
		{
            interstitial.Show();
        }
        else 
		{
            MonoBehaviour.print("Interstitial is not ready yet");
        }
    }

    private void ShowRewardBasedVideo() 
	{
        // The same readiness check, for the shared reward video.
        if (rewardBasedVideo.IsLoaded()) 
		{
            rewardBasedVideo.Show();
        }
        else  
		{
            MonoBehaviour.print("Reward based video ad is not ready yet");
        }
    }


	#region Banner callback handlers

	public void HandleAdLoaded(object sender, EventArgs args) 
	{
		// Banner events only log; the failure handler adds the library's message.
		MonoBehaviour.print("HandleAdLoaded event received");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}
	
	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args) 
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args) 
	{
		MonoBehaviour.print( "HandleInterstitialFailedToLoad event received with message: " + args.Message)
				;
	}

	public void HandleInterstitialOpened(object sender, EventArgs args) 
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args) 
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args) 
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}

	#endregion
	
	#region NativeExpress ad callback handlers
	
	public void HandleNativeExpressAdLoaded(object sender, EventArgs args) 
	{
		MonoBehaviour.print("HandleNativeExpressAdAdLoaded event received");
	}
	
	public void HandleNativeExpresseAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleNativeExpressAdFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleNativeExpressAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleNativeExpressAdAdOpened event received");
	}
	
	public void HandleNativeExpressAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleNativeExpressAdAdClosed event received");
	}
	
	public void HandleNativeExpressAdLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleNativeExpressAdAdLeftApplication event received");
	}
	
	#endregion
	
	#region RewardBasedVideo callback handlers

	public void HandleRewardBasedVideoLoaded(object sender, EventArgs args) 
	{
		MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args) 
	{
		MonoBehaviour.print(
				"HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
	}

	public void HandleRewardBasedVideoOpened(object sender, EventArgs args) 
	{
		MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
	}

	public void HandleRewardBasedVideoStarted(object sender, EventArgs args) 
	{
		MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
	}

	public void HandleRewardBasedVideoClosed(object sender, EventArgs args) 
	{
		MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
	}

	public void HandleRewardBasedVideoRewarded(object sender, Reward args) 
	{
		// The reward's type and amount are only logged; nothing is granted in this class.
		string type = args.Type;
		double amount = args.Amount;
		MonoBehaviour.print(
				"HandleRewardBasedVideoRewarded event received for "
						+ amount.ToString() + " " + type);
	}

	public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args) 
	{
		MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
	}

	#endregion
}
