// The game's behaviour, each case through the scene that the example loads. The scripts share static state
// (PlayerPrefs, the plugins' events, the clock), so the tests run one at a time.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class gametests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from a freshly loaded scene.
	/// </summary>
	GameObject[] scene = game.load();

	void unload()
	{
		// Destroy disables each object, so its scripts get OnDisable, and takes it out of the
		// scene list, so FindObjectOfType can no longer return them.
		foreach (GameObject gameObject in scene) UnityEngine.Object.Destroy(gameObject);
	}

	// Leaves no scene and no answer pending for the next test.
	public void Dispose()
	{
		unload();
		AdMob.hasads = true;
		Chartboost.hasads = true;
		// Ten seconds is enough for any pending one-second plugin answer, and for the five-second
		// retry that follows a failure, to run now rather than inside the next test.
		Time.Step(10);
	}

	// Caches a video, then watches it to the end.
	static void watchvideo()
	{
		banner.ins.checkvideos();
		// The cache answer is queued at now + 1, so a one-second step brings it exactly due.
		Time.Step(1);
		banner.ins.showvideo();
		Time.Step(1);
	}

	static void press(int times)
	{
		for (int i = 0; i < times; i++) banner.ins.showinster();
	}

	[Fact]
	public void the_scene_loads()
	{
		Assert.Same(scene[3], banner.ins.gameObject);
		// Index 4 is DeactivatorAndroid, which loading is expected to switch off.
		Assert.False(scene[4].activeSelf);
	}

	[Fact]
	public void the_banner_restarts_the_count_stays_single_and_stops_listening_when_inactive()
	{
		press(2);
		unload();
		scene = game.load();
		Assert.Equal(0, PlayerPrefs.GetInt("showinster"));

		banner first = banner.ins;
		press(2);
		banner.ins.checkvideos();
		Time.Step(1);
		GameObject second = new GameObject("banner");
		second.AddComponent<banner>();
		// A destroyed object compares equal to null, so this checks that the duplicate banner was
		// destroyed.
		Assert.True(second == null);
		Assert.Same(first, banner.ins);
		Assert.Equal(2, PlayerPrefs.GetInt("showinster"));
		Assert.True(ChartboostAndroid.hasCachedRewardedVideo("football logo quiz"));
		int hints = main.ins.hintnumber;
		watchvideo();
		Assert.Equal(hints + 1, main.ins.hintnumber);

		// Lets the follow-up cache that the previous test expects after a watched video complete
		// before the banner is switched off.
		Time.Step(1);
		scene[3].SetActive(false);
		banner.ins.showvideo();
		Time.Step(1);
		Assert.Equal(hints + 1, main.ins.hintnumber);
	}

	[Fact]
	public void every_fourth_press_shows_one_interstitial()
	{
		int shown = AdMob.shown;
		press(3);
		Time.Step(1);
		Assert.Equal(shown, AdMob.shown);
		press(1);
		// The fourth press resets the count to zero.
		Assert.Equal(0, PlayerPrefs.GetInt("showinster"));
		// Any step of at least one second lets the interstitial request be answered.
		Time.Step(5);
		Assert.Equal(shown + 1, AdMob.shown);
		press(3);
		Time.Step(1);
		Assert.Equal(shown + 1, AdMob.shown);
	}

	[Fact]
	public void bought_removeads_stops_the_count()
	{
		PlayerPrefs.SetInt("removeads", 1);
		try
		{
			int shown = AdMob.shown;
			press(4);
			Time.Step(1);
			Assert.Equal(0, PlayerPrefs.GetInt("showinster"));
			Assert.Equal(shown, AdMob.shown);
		}
		finally
		{
			// PlayerPrefs is static and outlives the test, so the purchase flag must be cleared
			// even when an assertion fails.
			PlayerPrefs.SetInt("removeads", 0);
		}
	}

	[Fact]
	public void a_failed_interstitial_is_asked_for_again_at_the_next_press()
	{
		int shown = AdMob.shown;
		AdMob.hasads = false;
		press(4);
		Time.Step(1);
		Assert.Equal(3, PlayerPrefs.GetInt("showinster"));
		AdMob.hasads = true;
		press(1);
		Time.Step(1);
		Assert.Equal(shown + 1, AdMob.shown);
	}

	[Fact]
	public void the_video_button_shows_once_a_video_is_cached()
	{
		GameObject button = banner.ins.videobutton;
		banner.ins.checkvideos();
		Assert.False(button.activeSelf);
		Time.Step(1);
		Assert.True(button.activeSelf);
		button.SetActive(false);
		banner.ins.checkvideos();
		// A video is already cached, so the button is expected to show at once, without moving the
		// clock.
		Assert.True(button.activeSelf);
	}

	[Fact]
	public void a_watched_video_grants_a_hint()
	{
		int hints = main.ins.hintnumber;
		watchvideo();
		Assert.Equal(hints + 1, main.ins.hintnumber);
		Assert.Equal(hints + 1, PlayerPrefs.GetInt("hintnumber"));
		Assert.Equal((hints + 1).ToString(), banner.ins.typemenu.has.text);
		Assert.False(banner.ins.videobutton.activeSelf);
		Time.Step(1);
		Assert.True(banner.ins.videobutton.activeSelf);
	}

	[Fact]
	public void a_video_that_fails_to_load_is_retried_after_five_seconds()
	{
		Chartboost.hasads = false;
		banner.ins.checkvideos();
		Time.Step(1);
		Assert.False(banner.ins.videobutton.activeSelf);
		Chartboost.hasads = true;
		// The failure arrived at 1 s, so the clock now stands at 5.5 s. The retry is due at 6 s,
		// and its answer comes at 7 s.
		Time.Step(4.5f);
		Assert.False(ChartboostAndroid.hasCachedRewardedVideo("football logo quiz"));
		// 5.5 + 1.5 = 7 s, which is exactly when the retried cache is answered.
		Time.Step(1.5f);
		Assert.True(banner.ins.videobutton.activeSelf);
	}

	[Fact]
	public void hints_survive_a_restart()
	{
		watchvideo();
		int hints = PlayerPrefs.GetInt("hintnumber");
		unload();
		scene = game.load();
		Assert.Equal(hints, main.ins.hintnumber);
		watchvideo();
		Assert.Equal(hints + 1, main.ins.hintnumber);
	}

	[Fact]
	public void each_country_has_two_clues_then_an_empty_string()
	{
		// With 600 entries in steps of 3, the loop checks 200 groups.
		Assert.Equal(600, data.hint.Length);
		for (int i = 0; i < data.hint.Length; i += 3)
		{
			Assert.NotEqual("", data.hint[i]);
			Assert.NotEqual("", data.hint[i + 1]);
			Assert.Equal("", data.hint[i + 2]);
		}
		Assert.EndsWith("official language is Montenegrin", data.hint[457]);
	}
}
