/*
 * Drives whole sessions through Host.Run with scripted command lines, then checks the printed text
 * or the engine's state left behind: the scene name, the last frame's drawn lines, object
 * positions, angles and components. One test can chain several Play calls because each boots a
 * fresh start screen. RecordKeeper.recordTime does not reset between calls, which the record tests
 * rely on.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state and RecordKeeper.recordTime are static: the tests run one at a time, in this one class.
public class GameTests {

	// Runs the start's own command loop on these lines and returns what it printed.
	static string Play (params string[] lines) {
		// Boot resets the time scale, the quit flag and the scene, so a pause or quit from an
		// earlier call carries nothing over, while Engine.drawn keeps the final frame's lines for
		// the asserts.
		StringWriter output = new StringWriter ();
		Host.Run (new StringReader (string.Join ("\n", lines)), output);
		return output.ToString ();
	}

	static Transform Find (string name) {
		return GameObject.Find (name).transform;
	}

	[Fact]
	public void StartScreenShowsItsButtonsAndStartLoadsTheLevel () {
		RecordKeeper.recordTime = -1;
		string shown = Play ("click Start");
		// WriteLine may end lines with a carriage return, which Replace drops before comparing.
		Assert.Equal ("Start Screen\n  [Start]\n  [Exit]\n  No record set yet this session.\n3D Scene 1\n  59\n  Keys collected (out of 3): 0\n", shown.Replace ("\r", ""));
	}

	[Fact]
	public void ExitQuitsFromTheStartScreenAndThePauseMenu () {
		// The quit stops Run's loop, so click Start is never read and the scene stays on the start
		// screen.
		Play ("click Exit", "click Start");
		Assert.True (Application.quit);
		Assert.Equal ("Start Screen", Engine.sceneName);
		Play ("click Start", "press Start", "click Exit");
		Assert.True (Application.quit);
	}

	[Fact]
	public void TheCountdownRunsAndEndsInGameOver () {
		// 50 frames take the shown time from 59 to 58.
		Play ("click Start", "wait 1");
		Assert.Contains ("58", Engine.drawn);
		Play ("click Start", "wait 61");
		Assert.Equal (new[] { "(box)", "Game Over", "[Restart]", "[Main Menu]" }, Engine.drawn);
	}

	[Fact]
	public void EachKeyCountsOnceHidesAndPlaysAndGreenSendsThePlayerHome () {
		// The second RedKey touch must not count, so three keys need all three different keys.
		Play ("click Start", "touch RedKey", "touch RedKey", "touch GreenKey", "touch BlueKey");
		Assert.Contains ("Keys collected (out of 3): 3", Engine.drawn);
		Assert.False (GameObject.Find ("RedKey").GetComponent<MeshRenderer> ().enabled);
		Assert.True (GameObject.Find ("BlueKey").GetComponent<AudioSource> ().played);
		// The Player was built at (5, 1, 0), so reaching the origin shows the green key moved it.
		Assert.Equal (new Vector3 (0, 0, 0), Find ("Player").position);
	}

	[Fact]
	public void TheDoorWinsOnlyWithThreeKeysAndTheRecordIsShownOnTheStartScreen () {
		RecordKeeper.recordTime = -1;
		Play ("click Start", "touch RedKey", "touch GreenKey", "touch Door");
		Assert.Contains ("Keys collected (out of 3): 2", Engine.drawn);
		Assert.Equal (-1, RecordKeeper.recordTime);
		string shown = Play ("click Start", "touch RedKey", "touch GreenKey", "touch BlueKey", "touch Door", "click Main Menu");
		Assert.Contains ("New Record! \n59 seconds remaining!", shown);
		Assert.Equal (59, RecordKeeper.recordTime);
		Assert.Contains ("Record this session: 59 seconds remaining.", Engine.drawn);
		// 3050 frames outlast the clock, so collecting every key and reaching the door afterwards
		// still ends in Game Over.
		Play ("click Start", "wait 61", "touch RedKey", "touch GreenKey", "touch BlueKey", "touch Door");
		Assert.Equal (new[] { "(box)", "Game Over", "[Restart]", "[Main Menu]" }, Engine.drawn);
	}

	[Fact]
	public void ALaterWinWithFewerSecondsOnlyEscapes () {
		RecordKeeper.recordTime = 59;
		// 100 frames of waiting leave fewer seconds than the stored 59, so the win must not
		// replace the record.
		Play ("click Start", "wait 2", "touch RedKey", "touch GreenKey", "touch BlueKey", "touch Door");
		Assert.Contains ("Escaped!", Engine.drawn);
		Assert.Equal (59, RecordKeeper.recordTime);
	}

	[Fact]
	public void TheCorrectSphereTakesTheCageWithIt () {
		Play ("click Start", "touch CorrectSphere");
		Assert.Null (GameObject.Find ("CorrectSphere"));
		Assert.Null (GameObject.Find ("Cage"));
	}

	[Fact]
	public void TheWrongSphereCostsTenSecondsOnce () {
		Play ("click Start", "touch WrongSphere", "touch WrongSphere");
		// 59 less ten is 49; a second ten would show 39.
		Assert.Contains ("49", Engine.drawn);
	}

	[Fact]
	public void TheKillzoneEndsTheRunAndTheEndMenuRestartsOrLeaves () {
		Play ("click Start", "touch Killzone");
		Assert.Contains ("Game Over", Engine.drawn);
		Play ("click Start", "touch RedKey", "touch Killzone", "click Restart");
		Assert.Equal (new[] { "59", "Keys collected (out of 3): 0" }, Engine.drawn);
		Play ("click Start", "touch Killzone", "click Main Menu");
		Assert.Equal ("Start Screen", Engine.sceneName);
	}

	[Fact]
	public void PauseStopsTheClockAndItsMenuResumesRestartsOrLeaves () {
		// Five seconds pass while paused, yet the time still shows 59.
		Play ("click Start", "press Start", "wait 5");
		Assert.Equal (new[] { "59", "Keys collected (out of 3): 0", "(box)", "Paused", "[Resume]", "[Restart]", "[Main Menu]", "[Exit]" }, Engine.drawn);
		Play ("click Start", "press Start", "click Resume", "wait 1");
		Assert.Equal (new[] { "58", "Keys collected (out of 3): 0" }, Engine.drawn);
		Play ("click Start", "touch RedKey", "press Start", "click Restart");
		Assert.Equal (new[] { "60", "Keys collected (out of 3): 0" }, Engine.drawn);
		Play ("click Start", "press Start", "click Main Menu");
		Assert.Equal ("Start Screen", Engine.sceneName);
	}

	[Fact]
	public void TheRestartButtonReloadsAndPauseIsRefusedAfterTheEnd () {
		Play ("click Start", "touch RedKey", "press Restart");
		Assert.Contains ("Keys collected (out of 3): 0", Engine.drawn);
		Play ("click Start", "touch Killzone", "press Start");
		Assert.DoesNotContain ("Paused", Engine.drawn);
	}

	[Fact]
	public void ThePlatformHeadsToItsStartThenTurnsWithinAStepOfEachEnd () {
		Play ("click Start");
		Assert.True (Find ("Platform").position.z < 10);
		float low = 10, high = 10;
		// 550 frames are 11 seconds, and one frame's travel at the speed 2 that Host.Level sets is
		// 2 × 0.02 = 0.04, the margin around each end.
		for (int frame = 0; frame < 550; frame++) {
			Engine.Frame (0.02f);
			float z = Find ("Platform").position.z;
			low = Math.Min (low, z);
			high = Math.Max (high, z);
		}
		Assert.InRange (low, 4.96f, 5.04f);
		Assert.InRange (high, 14.96f, 15.04f);
		Assert.InRange (Find ("Platform").position.z, 7.5f, 8.5f);
	}

	[Fact]
	public void ThePlatformDrawsGreenAndRedCubesAtItsEnds () {
		string shown = Play ("click Start", "gizmos");
		// The ends at z 5 and 15 and the size (4, 1, 4) are the ones Host.Level gives the
		// platform's marks and scale.
		Assert.EndsWith ("color (0, 1, 0) at (0, 0, 5) size (4, 1, 4)\ncolor (1, 0, 0) at (0, 0, 15) size (4, 1, 4)\n", shown.Replace ("\r", ""));
	}

	[Fact]
	public void KeysSpinAboutMinusZAndTheWrongSphereCirclesTheSphere () {
		// Clicking Start leaves one level frame behind it and wait 1 adds 50, so 51 frames give
		// -51 degrees.
		Play ("click Start", "wait 1");
		Assert.Equal (-51, Find ("RedKey").eulerAngles.z, 2);
		Vector3 offset = Find ("WrongSphere").position - Find ("Sphere").position;
		// 3 is the distance from Sphere at x -10 to WrongSphere at x -7, so the circle keeps that
		// radius.
		Assert.Equal (3 * MathF.Cos (51 * MathF.PI / 180), offset.x, 2);
		Assert.Equal (3 * MathF.Sin (51 * MathF.PI / 180), offset.y, 2);
	}
}
