using System.IO;
using UnityEngine;
using Xunit;

// The engine's state and RecordKeeper.recordTime are static: the tests run one at a time, in this one class.
public class GameTests {

	// Runs the start's own command loop on these lines and returns what it printed.
	static string Play (params string[] lines) {
		StringWriter output = new StringWriter ();
		Host.Run (new StringReader (string.Join ("\n", lines)), output);
		return output.ToString ();
	}

	[Fact]
	public void StartScreenShowsItsButtonsAndStartLoadsTheLevel () {
		RecordKeeper.recordTime = -1;
		string shown = Play ("click Start");
		Assert.Equal ("Start Screen\n  [Start]\n  [Exit]\n  No record set yet this session.\n3D Scene 1\n  59\n  Keys collected (out of 3): 0\n", shown.Replace ("\r", ""));
	}
}
