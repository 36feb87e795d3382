/*
 * Cycles the showcase models with Space and a click, checking that they wrap, then turns the
 * showcase with the arrow keys and checks the stored rotation speed.
 */
using Xunit;

public class showcase_tests : game {
	[Fact]
	public void next_model_wraps_and_arrows_turn_it_faster_either_way(){
		play("showcase", "key Space");
		Assert.False(at("car1").activeSelf);
		Assert.True(at("car2").activeSelf);
		run("click 640 780\nclick 640 780");
		Assert.True(at("car1").activeSelf);
		Assert.False(at("car3").activeSelf);
		run("key LeftArrow 1");
		// A one-second left turn leaves the yaw between 320 and 340 degrees.
		Assert.InRange(at("showcase").transform.eulerAngles.y, 320, 340);
		run("key RightArrow 1");
		Assert.InRange(at("showcase").transform.eulerAngles.y, 0, 10);
		Assert.Equal(4, at("showcase").GetComponent<showcaseControl>().rotationSpeed);
	}
}
