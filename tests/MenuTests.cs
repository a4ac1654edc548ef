/*
 * Checks the main menu (scene 0) and level selection (scene 1) by clicking screen points. Each
 * test then reads the printed output, drawn items, PlayerPrefs and the LevelSelection page
 * counter. A scene change is seen only as "scene N" in the output.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void PlayLoadsTheLevelSelection () {
		Assert.Contains("scene 1", new Game().Run("click 200 300", "frames 2"));
	}

	[Fact]
	public void SettingsToggleSoundAndMusicOnceAClickAndBackCloses () {
		Game game = new Game();
		// (440, 300) opens the settings. Each click at (960, 230) flips Sound and each at (960,
		// 330) flips Music, one change per click.
		game.Run("click 440 300", "frames 1", "click 960 230", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		game.Run("click 960 230", "frames 1", "click 960 330", "frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		game.Run("click 960 330", "frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		game.Run("click 1100 680", "frames 2");
		Assert.True(Game.Drew("BG"));
		Assert.False(Game.Drew("SettingsBG"));
	}

	[Fact]
	public void ShareAndMoreGamesOpenTheirUrls () {
		Game game = new Game();
		// Each button prints an OpenURL line carrying its address.
		Assert.Contains("OpenURL: http://www.facebook.com/sharer/sharer.php", game.Run("click 660 300", "frames 1"));
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer", game.Run("click 870 300", "frames 1"));
	}

	[Fact]
	public void HelpClosesWithEscape () {
		Game game = new Game();
		game.Run("click 1090 300", "frames 1");
		Assert.True(Game.Drew("HelpScreenT"));
		game.Run("key Escape", "frames 2");
		Assert.True(Game.Drew("BG"));
		Assert.False(Game.Drew("HelpScreenT"));
	}

	[Fact]
	public void ExitTakesOneClickThenNoClosesAndYesQuits () {
		Game game = new Game();
		// (1100, 680) opens the exit dialog. (790, 360) closes it, and (470, 360) prints the quit
		// call and sets Engine.quit.
		game.Run("click 1100 680", "frames 2");
		Assert.True(Game.Drew("ExitBG"));
		game.Run("click 790 360", "frames 2");
		Assert.False(Game.Drew("ExitBG"));
		Assert.Contains("Application.Quit", game.Run("click 1100 680", "frames 1", "click 470 360", "frames 1"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelPagesClampAndOnlyUnlockedOnesStart () {
		Game game = new Game(1);
		LevelSelection page = Game.Find<LevelSelection>("LevelSelection");
		// Paging back at (200, 330) stops at 1 and paging forward at (1075, 330) stops at 4,
		// however many clicks are made.
		game.Run("click 200 330", "frames 1");
		Assert.Equal(1, page.Levels);
		game.Run("click 1075 330", "frames 1", "click 1075 330", "frames 1", "click 1075 330", "frames 1", "click 1075 330", "frames 1");
		Assert.Equal(4, page.Levels);
		// Page 2 draws as locked, so the start click at (640, 320) loads nothing. On page 1 the
		// same click shows the activity indicator and the output ends with scene 2.
		game.Run("click 200 330", "frames 1", "click 200 330", "frames 2");
		Assert.True(Game.Drew("L2T"));
		Assert.True(Game.Drew("Locked"));
		Assert.True(Game.Drew("LockScreen"));
		Assert.DoesNotContain("scene", game.Run("click 640 320", "frames 2"));
		game.Run("click 200 330", "frames 1");
		string run = game.Run("click 640 320", "frames 3");
		Assert.Contains("Handheld.StartActivityIndicator", run);
		Assert.EndsWith("scene 2\n", run.Replace("\r", ""));
	}

	[Fact]
	public void CompletingALevelUnlocksTheNextPage () {
		Game game = new Game(1);
		// With L1Completed at 1, page 2 draws UnLocked and its start click loads scene 3.
		PlayerPrefs.SetInt("L1Completed", 1);
		game.Run("click 1075 330", "frames 2");
		Assert.True(Game.Drew("UnLocked"));
		Assert.Contains("scene 3", game.Run("click 640 320", "frames 1"));
	}

	[Fact]
	public void ExitReturnsToTheMenu () {
		Assert.Contains("scene 0", new Game(1).Run("click 1100 680", "frames 1"));
	}
}
