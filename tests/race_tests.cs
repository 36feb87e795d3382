/*
 * Plays the race scenes with timed waits, held buttons and clicks, and checks the HUD, car motion,
 * saved laps and end pages. PlayerPrefs are cleared only in the base constructor, so a second play
 * call in one test still sees prefs stored by the first.
 */
using UnityEngine;
using Xunit;

public class race_tests : game {
	// The race buttons at 1280x800.
	const string brake = "hold 90 700 ", nos = "hold 94 530 ", reset = "click 96 373", pause = "click 640 42";

	/// <summary>
	/// Velocity projected onto the car's facing is negative when the car is reversing. speed() is a
	/// magnitude and could never show that.
	/// </summary>
	static float forward_speed(string name){
		return Vector3.Dot(at(name).rigidbody.velocity, at(name).transform.forward);
	}

	[Fact]
	public void countdown_then_every_car_drives(){
		// The countdown digits appear at 1.1, 2.1 and 3.1 seconds and go at 4.1. The player is
		// still at rest on go, and every car is moving by 5.1.
		play("race1", "wait 1.1");
		Assert.True(drawn("texture three3"));
		run("wait 1");
		Assert.True(drawn("texture two2"));
		run("wait 1");
		Assert.True(drawn("texture one1"));
		run("wait 1");
		Assert.True(drawn("texture go0"));
		Assert.Equal(0, speed("car"));
		run("wait 1");
		foreach(string car in new[]{"car", "ai_car_final1", "ai_car_final2", "ai_car_final3"})
			Assert.True(speed(car) > 0, car);
		Assert.True(drawn("button pause"));
	}

	[Fact]
	public void hud_shows_track_lap_place_nos_times_and_the_dial(){
		play("race2", "wait 8.5");
		Assert.True(drawn("texture track1 0,20"));
		Assert.True(drawn("label \"1/3\""));
		Assert.Contains(GUI.drawn, d => d.EndsWith("/4\" ts 1091,37 100x50"));
		Assert.True(drawn("label \"100 %\""));
		Assert.True(drawn("label \"00:03\" yts"));
		Assert.True(drawn("label \"00:00\" ts 1130,217"));
		Assert.True(drawn("label \"4\" ss2"));
		// The dial text is "0" plus the speed times 1.3 with no decimals, so a speed of 40 gives
		// "052".
		Assert.True(drawn("label \"0" + (speed("car")*1.3f).ToString("F0") + "\" ss"));
		Assert.Contains(GUI.drawn, d => d.StartsWith("texture needleTex") && d.Contains("rotated"));
	}

	[Fact]
	public void brake_backs_up_nos_speeds_up_and_drains_reset_stops(){
		play("race1", "wait 8\n" + brake + "3");
		Assert.True(forward_speed("car") < 0);
		Assert.True(drawn("label \"R\""));
		run("wait 4");
		Assert.True(forward_speed("car") > 0);
		run("wait 3\n" + nos + "2");
		Assert.True(speed("car") > 50);
		Assert.True(drawn("label \"80 %\""));
		run(nos + "9");
		// A slightly negative remainder can round to "-0 %", so either label passes.
		Assert.True(drawn("label \"-0 %\"") || drawn("label \"0 %\""));
		run("wait 4");
		// The third argument sets the decimal places compared, so the speed must settle at 50 to
		// one place.
		Assert.Equal(50, speed("car"), 1);
		run(reset);
		Assert.Equal(0, speed("car"));
		Assert.Equal(0, at("car").transform.eulerAngles.x);
	}

	[Fact]
	public void pause_stops_time_and_resume_restart_menu_work(){
		play("race1", "wait 6\n" + pause);
		Assert.Contains("bnr: interstitial", output.ToString());
		Assert.True(drawn("texture gamepaused"));
		Vector3 at_pause = at("car").transform.position;
		run("wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		// Equal positions after a full second show the physics did not advance while paused.
		Assert.Equal(at_pause, at("car").transform.position);
		run("click 771 560\nwait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual(at_pause, at("car").transform.position);
		run(pause + "\nclick 507 559");
		// Restart puts the car back with a z of 0.
		Assert.Equal(0, at("car").transform.position.z);
		run("wait 6\n" + pause + "\nclick 640 556");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void a_lap_shows_its_banner_and_keeps_the_best_lap(){
		play("race1", "wait 18");
		Assert.True(drawn("texture lap2_tex"));
		Assert.True(drawn("label \"2/3\""));
		Assert.True(drawn("label \"00:12\" ts 1130,162"));
		// The twelve-second lap is saved as "blap1" and shown as the best lap, in the row at
		// 1130,217, when the scene loads again.
		Assert.Equal(12, PlayerPrefs.GetInt("blap1"));
		play("race1", "wait 6");
		Assert.True(drawn("label \"00:12\" ts 1130,217"));
	}

	[Fact]
	public void place_follows_progress(){
		play("race1", "wait 12");
		Assert.True(drawn("label \"2/4\""));
		run(nos + "10");
		Assert.True(drawn("label \"1/4\""));
		run(brake + "6");
		Assert.True(drawn("label \"4/4\""));
	}

	[Fact]
	public void lap_knockout_takes_out_the_last_car_or_the_player(){
		// The mode is stored before loading, so the race reads knockout mode at start.
		PlayerPrefs.SetInt("mode", 1);
		play("race1", "wait 18");
		Assert.False(at("ai_car_final1").activeSelf);
		// Three cars remain after the knockout, so the place counts out of 3.
		Assert.True(drawn("label \"2/3\" ts 1091"));
		play("race1", "wait 6\n" + brake + "3\nwait 30");
		Assert.True(drawn("texture lastp"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void after_three_laps_the_end_page_shows_the_place(){
		play("race1", "wait 39");
		Assert.False(drawn("texture gomeover"));
		run("wait 2");
		Assert.True(drawn("texture secondp"));
		Assert.True(drawn("texture gomeover"));
		Assert.True(drawn("button restart"));
		Assert.True(drawn("button menu"));
		// The end page's delay starts once, not again each frame while the page shows.
		System.Collections.IList waiting = (System.Collections.IList)typeof(Engine).GetField("timers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
		int count = waiting.Count;
		run("wait 1");
		Assert.Equal(count, waiting.Count);
		// Ten seconds of nos from five seconds in are enough to finish first.
		play("race1", "wait 5\n" + nos + "10\nwait 26");
		Assert.True(drawn("texture firstp"));
	}

	[Fact]
	public void ai_cars_follow_the_loop_brake_in_zones_and_stop_after_three_laps(){
		// The player is held back, so that the AI cars finish before the race ends.
		play("race1", "wait 6\n" + brake + "3\nwait 11");
		foreach(string car in new[]{"ai_car_final1", "ai_car_final2", "ai_car_final3"})
			Assert.InRange((at(car).transform.position - new Vector3(80, 0, 0)).magnitude, 70, 90);
		// Entering a braking zone must take the car below 40, and leaving it must bring it back
		// above 40.
		run("enter ai_car_final1 braking\nwait 1");
		Assert.True(speed("ai_car_final1") < 40);
		run("exit ai_car_final1 braking\nwait 1");
		Assert.True(speed("ai_car_final1") > 40);
		run("wait 20");
		Assert.Equal(0, speed("ai_car_final3"), 1);
	}

	[Fact]
	public void meter_shows_its_parent_cars_speed_and_gear(){
		play("race2", "wait 8");
		string digits = "label \"0" + (speed("car")*1.3f).ToString("F0") + "\" ss";
		// The player's final_jugaar draws the same dial first.
		Assert.Equal(2, GUI.drawn.FindAll(d => d.StartsWith(digits)).Count);
		Assert.Equal(2, GUI.drawn.FindAll(d => d.StartsWith("label \"4\" ss2")).Count);
	}
}
