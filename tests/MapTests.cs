/*
 * Checks the level-select map and some small helpers: the bomb label shows the saved count, and
 * the map item manager's Instance moves to the newest object. The squirrel face moves, plays its
 * end state and then removes itself, and the animator-disabling effect destroys itself after a
 * short delay. The debug helpers keep a list, colour log text, write a log file and time a span.
 */
using System.IO;
using System.Linq;
using MyDebug;
using UnityEngine;
using Xunit;

public class MapTests {
	[Fact]
	public void MapShowsTheSavedBombCount() {
		Scenes.Boot();
		PlayerPrefs.SetInt("BomCount", 12);
		Play.Scene("LevelSelect");
		Assert.Equal("12", Play.Text("Item_Bom"));
		MapItem_Manager older = Play.One<MapItem_Manager>();
		MapItem_Manager newer = new GameObject().AddComponent<MapItem_Manager>();
		Object.Destroy(older.gameObject);
		// Destroying the older instance must leave Instance on the newer one, so the old object's
		// teardown cannot clear it.
		Assert.Same(newer, MapItem_Manager.Instance);
	}

	[Fact]
	public void SquirrelFaceMovesToItsTargetPlaysEndAndIsGoneFiveSecondsLater() {
		Scenes.Boot();
		Play.Scene("LevelSelect");
		SquirrelFaceController squirrel = Play.One<SquirrelFaceController>();
		Host.Run(0.9f);
		// At 0.9 s the squirrel is halfway to its target: x is 70 of 140.
		Assert.Equal(70f, squirrel.transform.localPosition.x, 0.01f);
		Host.Run(1.2f);
		Assert.Equal(140f, squirrel.transform.localPosition.x);
		Assert.Equal("End", squirrel.GetComponent<Animator>().playedState);
		// At 6.8 s in total the squirrel still exists and at 7.3 s it is gone, about five seconds
		// after it arrived at 2.1 s.
		Host.Run(4.7f);
		Assert.True(squirrel);
		Host.Run(0.5f);
		Assert.False(squirrel);
	}

	[Fact]
	public void DisableAnimatorStopsBothAndSuicideWaitsATenthOfASecond() {
		Play.Game(GlobalData.GameMode.OPEN_MAP_MODE);
		DisableAnimator effect = Play.One<DisableAnimator>();
		effect.disableAnimator();
		Assert.False(effect.GetComponent<Animator>().enabled || effect.GetComponent<Animation>().enabled);
		effect.Suicide();
		// It still exists after 0.05 s and is gone after 0.11 s in total, so Suicide waits a tenth
		// of a second.
		Host.Frame(0.05f);
		Assert.True(effect);
		Host.Frame(0.06f);
		Assert.False(effect);
	}

	[Fact]
	public void DevelopmentBuildLogsListsColoursFileAndTime() {
		Host.Reset();
		DebugLog.AddLogData("passed here");
		Assert.Contains("passed here", MyLibDebug.ListData);
		DebugLog.ClearLogData();
		Assert.Empty(MyLibDebug.ListData);
		"bomb".Red();
		12.Blue();
		Assert.Equal(new[] { "<color=red>bomb</color>", "<color=blue>12</color>" }, Host.Logs);

		File.Delete(Application.persistentDataPath + "/DebugLog.text");
		// With FileOverride off, each write appends a block to DebugLog.text instead of replacing
		// the file; deleting the file first means only this test's two blocks are counted.
		MyLibDebug.FileOverride = false;
		DebugLog.OutputLogFile(new[] { "first", "second" });
		DebugLog.OutputLogFile("third");
		string[] lines = File.ReadAllLines(Application.persistentDataPath + "/DebugLog.text");
		// Each block opens with a date-and-time header, then its lines, then a rule of '=' as long
		// as the header, so the second block's text lands at index 7.
		Assert.Equal(2, lines.Count(l => l.StartsWith("====== DebugLog Day&Time[ ")));
		Assert.Equal(new[] { "first", "second" }, lines.Skip(1).Take(2));
		Assert.Equal(new string('=', lines[0].Length), lines[3]);
		Assert.Equal("third", lines[7]);

		DebugExamine.Start();
		DebugExamine.End("Load");
		Assert.Matches(@"^Load : [\d.,E-]+ms$", Host.Logs.Last());
	}
}
