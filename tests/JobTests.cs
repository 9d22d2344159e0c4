/*
 * Drives the example through Program.BuildScene and Program.Command, then checks the text they
 * return: the screen lines drawn by the last frame and the world line after them. The constructor
 * zeroes the play clock, clears ClickScript.paused and sets the run multiplier back to 1 before
 * building the scene. Those static fields outlive the scene, so without this one test's clock,
 * pause or boost would carry into the next. Times in the expectations follow from 0.1-second
 * frames, with one frame already run by BuildScene.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the design, each driving the example's own scene through its commands. The
/// scripts keep static state, so the tests stay in this one class, which runs them one at a time,
/// and each starts from that state reset and the scene built anew.
/// </summary>
public class JobTests
{
	/// <summary>
	/// The output of the scene's first frame, checked by the start-up test.
	/// </summary>
	private readonly string start;

	public JobTests()
	{
		NightDay.myTime = 0;
		ClickScript.paused = false;
		CharacterMotorMovement.RunMultiplier = 1;
		start = Program.BuildScene();
	}

	/// <summary>
	/// Pulls out the list between "playing: " and the next " |" in the world line, such as "Ground:
	/// ambience 0.3s" or "none".
	/// </summary>
	private static string Playing(string output)
	{
		return Regex.Match(output, "playing: ([^|]*) \\|").Groups[1].Value;
	}

	[Fact]
	public void StartUpShowsTheWelcomeThenSlidesTheInfoPanelInAndOut()
	{
		Assert.Contains("cursor hidden", start);
		Assert.Contains("[texture] Crosshair\n[texture] Welcome\n[box] Welcome to Starley Cross.\n[group] -400,40", start);
		Assert.Contains("[button] Info", start);

		// Twelve seconds is 120 frames, enough for the welcome to go and the panel to reach x 10.
		string shown = Program.Command("wait 12");
		Assert.DoesNotContain("[texture] Welcome", shown);
		Assert.Contains("[group] 10,40", shown);
		Assert.Contains("[button] Close", shown);

		// Close slides the panel back out to x -410, and key 3 then brings it in again.
		Program.Command("press Close");
		shown = Program.Command("wait 3");
		Assert.Contains("[group] -410,40", shown);
		Assert.Contains("[button] Info", shown);

		Program.Command("key 3");
		Assert.Contains("[group] 10,40", Program.Command("wait 5"));

		// As when the scene has no flashlight: the panel still slides.
		typeof(GuiScript).GetField("myLight", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Object.FindObjectsOfType(typeof(GuiScript))[0], null);
		Program.Command("key 3");
		Assert.Contains("[group] -410,40", Program.Command("wait 3"));
	}

	[Fact]
	public void EnteringAnAreaShowsItsNameAndDescription()
	{
		// Entering a second area replaces the first area's name and text.
		Program.Command("enter Colombo Close");
		string shown = Program.Command("enter St Mungo’s Church");
		Assert.Contains("[box] St Mungo’s Church\n", shown);
		Assert.Contains("[label] Reputedly built on the site of an original Norman church", shown);

		((CollisionScript) Object.FindObjectsOfType(typeof(CollisionScript))[0]).updateAreaInfo("Nowhere");
		// An area name with no entry leaves the last shown name and text in place.
		Assert.Contains("[box] St Mungo’s Church\n[group] -400,40\n[label] Reputedly", Program.Command("wait 0.1"));
	}

	[Fact]
	public void TheClockShowsGameHoursAndPaddedSeconds()
	{
		// BuildScene's frame plus 650 frames make 65.1 seconds: hour 1, 5 seconds in, shown as
		// [1:05].
		Assert.Contains("[box] [1:05] \n", Program.Command("wait 65"));
		Assert.Contains("[box] [1:15] \n", Program.Command("wait 10"));

		// Starting five seconds before hour 24, ten more seconds reach 1445 seconds. That is hour
		// 24, which wraps to 0, so the clock shows [0:05].
		NightDay.myTime = 24 * 60 - 5;
		Assert.Contains("[box] [0:05] \n", Program.Command("wait 10"));
	}

	[Fact]
	public void KeysOneAndFiveShowTheMapAndTheWelcomePictureInTurn()
	{
		Assert.Contains("[texture] Map", Program.Command("key 1"));
		// The crosshair is drawn every frame, so it is removed before checking that no other
		// picture is left.
		Assert.DoesNotContain("[texture] ", Program.Command("key 1").Replace("[texture] Crosshair", ""));

		Assert.Contains("[texture] Welcome", Program.Command("key 5"));
		Assert.DoesNotContain("[texture] Welcome", Program.Command("key 5"));
		// With the welcome shown again, opening the map takes its place.
		Program.Command("key 5");
		string shown = Program.Command("key 1");
		Assert.Contains("[texture] Map", shown);
		Assert.DoesNotContain("[texture] Welcome", shown);
	}

	[Fact]
	public void KeyFourTurnsTheFlashlightOnAndOff()
	{
		// Each key 4 toggles the light; the world line reads its intensity.
		Assert.Contains("flashlight 6", Program.Command("key 4"));
		Assert.Contains("flashlight 0", Program.Command("key 4"));
	}

	[Fact]
	public void TheHoverMarkerShowsAndTurnsWhileLookedAt()
	{
		Assert.Contains("markers: Mandy 5°", Program.Command("look Mandy"));
		// Ten more frames turn the marker 50°, which is 5° a frame.
		Assert.Contains("markers: Mandy 55°", Program.Command("wait 1"));
		Assert.Contains("markers: none", Program.Command("look Ground"));
	}

	[Fact]
	public void ClickingAResidentPlaysPausesAndResumesAndRecordsThemOnce()
	{
		Program.Command("look Mandy");
		string shown = Program.Command("click");
		Assert.Contains("[box] [0:00] Mandy\n", shown);
		// BuildScene and "look" each add 0.1 s to the ambience. The click's frame starts Mandy
		// before audio advances, so she is at 0.1 s when the ambience reaches 0.3 s.
		Assert.Equal("Ground: ambience 0.3s, Mandy: Mandy's conversation 0.1s", Playing(shown));
		// A second click pauses Mandy, and the third resumes her from 0.1 s.
		Assert.Equal("Ground: ambience 0.4s", Playing(Program.Command("click")));
		Assert.Equal("Ground: ambience 0.5s, Mandy: Mandy's conversation 0.2s", Playing(Program.Command("click")));

		Program.Command("look Lee");
		shown = Program.Command("click");
		Assert.Contains("[box] [0:01] Lee\n", shown);
		Assert.Equal("Ground: ambience 0.7s, Lee: Lee's conversation 0.1s", Playing(shown));

		Program.Command("look Mandy");
		Program.Command("click");
		shown = Program.Command("key 2");
		// Clicking Mandy again adds no second record: the inventory lists each resident once, in
		// the order first recorded.
		Assert.Equal(new[] { "[label] Mandy's [Audio Record]", "[label] Lee's [Audio Record]" },
			shown.Split('\n').Where(line => line.EndsWith("[Audio Record]")));
	}

	[Fact]
	public void ClickingAThingPushesItAndBoostsTheRunThenCoolsDown()
	{
		Program.Command("look Crate");
		string shown = Program.Command("click");
		Assert.Contains("[box] [0:00] 15 seconds speed boost...\n", shown);
		Assert.Contains("run x2", shown);
		Assert.DoesNotContain("crate velocity (0.0, 0.0, 0.0)", shown);

		// The boost lasts 15 seconds: still x2 after 14.9 more, and x1 after one more frame.
		Assert.Contains("run x2", Program.Command("wait 14.9"));
		shown = Program.Command("wait 0.1");
		Assert.Contains("run x1", shown);
		Assert.Contains("[box] [0:15] \n", shown);

		// After the boost, clicks report cooling down, and still do at [0:18].
		Assert.Contains("Speed is Cooling Down.", Program.Command("click"));
		Assert.Contains("[box] [0:18] \n", Program.Command("wait 2.5"));
		Assert.Contains("Speed is Cooling Down.", Program.Command("click"));

		// The bench gives no boost.
		Program.Command("look Bench");
		shown = Program.Command("click");
		Assert.Contains("Nothing...", shown);
		Assert.Contains("run x1", shown);

		Program.Command("look Crate");
		// Thirty-five seconds later, the crate boosts again.
		Program.Command("wait 35");
		Assert.Contains("15 seconds speed boost...", Program.Command("click"));
	}

	[Fact]
	public void TheInventoryListsRecordingsAndPlaysThemOnThePlayersSpeaker()
	{
		// Opening the inventory shows the cursor; closing it hides the cursor again.
		string shown = Program.Command("key 2");
		Assert.Contains("cursor shown", shown);
		Assert.Contains("[window] My Inventory\n[label] First you need to record a conversation in order to be able to listen to it.", shown);
		Assert.Contains("cursor hidden", Program.Command("key 2"));

		Program.Command("look Mandy");
		Program.Command("click");
		Program.Command("look Lee");
		Program.Command("click");
		Program.Command("key 2");
		// Play 2 is the Play button of the second record, Lee's. His clip plays on the player's
		// speaker, not on Lee's, and the slider's range is his 58-second clip.
		shown = Program.Command("press Play 2");
		Assert.Contains("[label] Lee's [Audio Record]\n[button] Play\n[button] Pause\n[slider] 0.1 of 0..58\n[label] 0:0 / 0:58", shown);
		Assert.Contains("First Person Controller: Lee's conversation 0.1s", Playing(shown));
		Assert.DoesNotContain("Lee: ", Playing(shown));

		// Pause 1 belongs to Mandy's record, so Lee keeps playing; Pause 2 stops him, and UnPause
		// resumes him from 0.3 s.
		Assert.Contains("First Person Controller: Lee's conversation 0.3s", Playing(Program.Command("press Pause 1")));
		shown = Program.Command("press Pause 2");
		Assert.DoesNotContain("First Person Controller", Playing(shown));
		Assert.Contains("[button] UnPause", shown);
		Assert.Contains("First Person Controller: Lee's conversation 0.5s", Playing(Program.Command("press UnPause")));
	}
}
