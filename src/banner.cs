/*
 * Keeps one persistent instance that links AdMob interstitial and Chartboost rewarded-video events
 * to the UI and game state. Interstitials are paced by a "showinster" counter in PlayerPrefs. The
 * showinster method counts calls and requests an ad once the counter passes 2, and the received
 * event displays that ad at once. Rewarded videos are cached ahead of time, and the cache, fail
 * and finish events show or hide videobutton. A completed video adds a hint, saves it and
 * refreshes typemenu before caching the next video.
 */
using UnityEngine;

public class banner : MonoBehaviour {
	private static banner _ins;
	public GameObject videobutton;
	public typemenu typemenu;
	/// <summary>
	/// Finds the scene's banner lazily if Awake has not set _ins yet.
	/// </summary>
	public static banner ins
	{
		get
		{
			if(_ins==null)
			{
				_ins = GameObject.FindObjectOfType<banner>();
			}
			return _ins;
		}	
	}

	void OnEnable()
	{
		AdMob.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
		AdMob.interstitialFailedToReceiveAdEvent +=  interstitialFailedToReceiveAdEvent;

		Chartboost.didCacheRewardedVideoEvent += didCacheRewardedVideoEvent;
		Chartboost.didFailToLoadRewardedVideoEvent += didFailToLoadRewardedVideoEvent;
		Chartboost.didFinishRewardedVideoEvent += didFinishRewardedVideoEvent;
		Chartboost.didCompleteRewardedVideoEvent += didCompleteRewardedVideoEvent;
	}

	// Remove event handlers
	void OnDisable()
	{
		AdMob.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;
		AdMob.interstitialFailedToReceiveAdEvent -=  interstitialFailedToReceiveAdEvent;

		Chartboost.didCacheRewardedVideoEvent -= didCacheRewardedVideoEvent;
		Chartboost.didFailToLoadRewardedVideoEvent -= didFailToLoadRewardedVideoEvent;
		Chartboost.didFinishRewardedVideoEvent -= didFinishRewardedVideoEvent;
		Chartboost.didCompleteRewardedVideoEvent -= didCompleteRewardedVideoEvent;
	}

	void Awake () {
		// The first instance survives scene loads, while a later copy destroys its own object and
		// returns before Chartboost is initialised again.
		if (_ins == null) {
			_ins = this;
			DontDestroyOnLoad(this);
		}
		else if(this != _ins){
			Destroy (gameObject);
			return;
		}
		// data from your Chartboost account

		Chartboost.init(
			"YOUR_CHARTBOOST_APP_ID",
			"YOUR_CHARTBOOST_APP_SIGNATURE",
			"YOUR_CHARTBOOST_ANDROID_APP_ID",
			"YOUR_CHARTBOOST_ANDROID_APP_SIGNATURE",
			true
			);
		// Starting at 0, the first request comes on the fourth showinster call after launch: the
		// counter goes 0→1→2→3, and then 3>2 triggers the request.
		PlayerPrefs.SetInt("showinster",0);
	}




	void interstitialReceivedAdEvent()
	{
		print("interstitialReceivedAdEvent");
		AdMob.displayInterstital();
	}

	void interstitialFailedToReceiveAdEvent( string error )
	{
		print ("failreason"+error);
		// Setting 3 makes the next showinster call request again instead of waiting out three more
		// calls.
		PlayerPrefs.SetInt("showinster",3);
	}
	public void showinster()
	{
		// When removeads is 1, no request is made and the counter is left unchanged.
		if(PlayerPrefs.GetInt("removeads")==1)
		{
			return;
		}
		if(PlayerPrefs.GetInt("showinster")>2)
		{
			PlayerPrefs.SetInt("showinster",0);
			AdMob.requestInterstital("YOUR_ADMOB_ANDROID_INTERSTITIAL_ID","YOUR_ADMOB_IOS_INTERSTITIAL_ID");

		}
		else
		{
			PlayerPrefs.SetInt("showinster",1+PlayerPrefs.GetInt("showinster"));
		}
	}

	public void showvideo()
	{
		ChartboostAndroid.showRewardedVideo("football logo quiz");
	}

	public void checkvideos()
	{
		// Shows the button only when a video is ready; otherwise it starts caching, and
		// didCacheRewardedVideoEvent shows the button later.
		if (ChartboostAndroid.hasCachedRewardedVideo("football logo quiz"))
		{
			videobutton.SetActive(true);
		}
		else
		{
			ChartboostAndroid.cacheRewardedVideo("football logo quiz");
			videobutton.SetActive(false);
		}
	}

	// Activates the video button when a rewarded video has been cached and is ready to be shown
	void didCacheRewardedVideoEvent(string location)
	{
		videobutton.SetActive(true);
		print("didCacheRewardedVideoEvent: "+location);
	}
	
	// Hides the video button and retries caching a video after a delay
	void didFailToLoadRewardedVideoEvent(string location, string error)
	{
		// Each failure schedules another cache attempt through retryvideo after 5 seconds.
		Invoke("retryvideo",5);
		videobutton.SetActive(false);
		print("didFailToLoadRewardedVideoEvent: "+location+", error: "+error);
	}
	void retryvideo()
	{
		ChartboostAndroid.cacheRewardedVideo("football logo quiz");
	}

	// Loads a new video to the cache when the user finishes watching the current one.
	void didFinishRewardedVideoEvent(string location, string reason)
	{
		ChartboostAndroid.cacheRewardedVideo("football logo quiz");
		videobutton.SetActive(false);
		Debug.Log( "didFinishRewardedVideoEvent. Location: " + location + ", reason: " + reason );
	}

	void didCompleteRewardedVideoEvent(int reward)
	{
		// The reward argument is ignored, so each completion adds exactly one hint, saved under
		// "hintnumber" so it persists.
		main.ins.hintnumber++;
		PlayerPrefs.SetInt ("hintnumber",main.ins.hintnumber);
		typemenu.refreshhas();
		ChartboostAndroid.cacheRewardedVideo("football logo quiz");
		videobutton.SetActive(false);
		Debug.Log( "didCompleteRewardedVideoEvent. Reward: " + reward );


	}




}
