/*
 * Drives the menu scene through the base class's typed commands: each test loads the scene, issues
 * timed waits, screen clicks and key presses, then checks what was drawn, what was stored in
 * PlayerPrefs, and where scene objects ended up. The page constants chain, so each one replays the
 * clicks and waits that lead to the previous page.
 */
using UnityEngine;
using Xunit;

public class menu_tests : game {
	// The menu's pages, clicked where the title, mode and colour pages put their buttons.
	const string title = "wait 3.6";
	/// <summary>
	/// Worked out, mode_page runs "wait 3.6", "click 460 630", "wait 2", and colour_page repeats
	/// that same click once more before a final one-second wait.
	/// </summary>
	const string mode_page = title + "\nclick 460 630\nwait 2";
	const string colour_page = mode_page + "\nclick 460 630\nwait 1";

	[Fact]
	public void splash_fills_then_second_splash_on_first_load_only(){
		// Checks fall at 0.5, 1.6, 3.4 and 3.6 seconds in. On the second load only 1.6 seconds
		// pass before the play button, because the constructor clears menu.splash2_seen just once
		// per test.
		play("menu", "wait 0.5");
		Assert.True(drawn("texture loading_bar 570,650 46.7x6"));
		run("wait 1.1");
		Assert.True(drawn("texture loading2"));
		run("wait 1.8");
		Assert.True(drawn("texture loading2"));
		run("wait 0.2");
		Assert.True(drawn("button play"));
		play("menu", "wait 1.6");
		Assert.True(drawn("button play"));
	}

	[Fact]
	public void escape_asks_to_quit_no_goes_back_yes_quits(){
		play("menu", title + "\nkey Escape");
		Assert.True(drawn("texture qbg"));
		run("click 730 510");
		Assert.Contains("bnr: show banner", output.ToString());
		Assert.True(drawn("button play"));
		run("key Escape\nclick 550 518");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void speaker_mutes_and_unmutes_and_stopped_time_mutes(){
		// The short wait lets a frame run before the volume is read.
		play("menu", title + "\nclick 1217 57\nwait 0.02");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(0, AudioListener.volume);
		Assert.True(drawn("button s_off"));
		run("click 1217 57\nwait 0.02");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal(1, AudioListener.volume);
		// With time stopped the volume drops to 0 even though the "sound" pref is 0.
		Time.timeScale = 0;
		run("wait 0.02");
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void more_games_opens_the_store(){
		play("menu", title + "\nclick 820 630");
		Assert.Contains("open URL: https://play.google.com/store/apps/dev?id=", output.ToString());
	}

	[Fact]
	public void mode_buttons_store_the_mode_and_highlight_it(){
		play("menu", mode_page + "\nclick 640 475");
		Assert.Equal(1, PlayerPrefs.GetInt("mode"));
		Assert.True(drawn("button lko2"));
		run("click 640 377");
		Assert.Equal(0, PlayerPrefs.GetInt("mode"));
		Assert.True(drawn("button circuit2"));
	}

	[Fact]
	public void colour_drives_the_car_off_paints_it_and_back(){
		play("menu", colour_page);
		// The car starts parked near x 0 and must have moved more than 3 units out, then returned
		// near 0.
		Assert.InRange(at("gari").transform.position.x, -0.5f, 0);
		run("click 1195 120\nwait 0.5");
		Assert.True(at("gari").transform.position.x > 3);
		run("wait 0.7");
		Assert.Equal("red_tex", at("menu").GetComponent<menu>().mat.mainTexture.name);
		run("wait 1");
		Assert.InRange(at("gari").transform.position.x, -0.5f, 0);
		run("click 820 630");
		Assert.True(drawn("texture sel_mode"));
	}

	[Fact]
	public void track_page_loads_the_selected_race_after_the_interstitial(){
		play("menu", colour_page + "\nclick 460 630\nwait 1.2");
		Assert.True(drawn("texture sel_track"));
		// This click steps back from the track page to the colour page, and the next clicks come
		// forward again.
		run("click 820 670\nwait 1");
		Assert.True(drawn("texture sel_color"));
		run("click 460 630\nwait 3.2\nclick 600 545");
		Assert.True(drawn("button track32"));
		run("click 460 670");
		Assert.Contains("bnr: interstitial", output.ToString());
		run("wait 1.4");
		// The level is still the menu 1.4 seconds after the interstitial and only switches to
		// race3 by 1.6 seconds.
		Assert.Equal("menu", Application.loadedLevelName);
		run("wait 0.2");
		Assert.Equal("race3", Application.loadedLevelName);
	}

	[Fact]
	public void plane_fits_the_camera_view_after_a_second(){
		play("menu", "wait 0.9");
		Assert.Equal(1, at("plane").transform.localScale.x);
		run("wait 0.2");
		Assert.Equal(1.6, at("plane").transform.localScale.x, 3);
		Assert.Equal(1, at("plane").transform.localScale.z, 3);
	}
}
