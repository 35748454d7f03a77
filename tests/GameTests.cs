/*
 * Runs the game scripts end to end through Host, checking either the state line of the last frame
 * played or the scene loaded afterwards. Play starts a fresh Host in the named scene, and Run
 * feeds more lines into that same Host, so one test can chain several steps. Dispose unloads the
 * scene after each test. That sends OnDestroy and empties the static collider list before the next
 * test builds its own.
 */
using System;
using System.Linq;
using Xunit;

// The tests share the stand-in's static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays through the host in example/.
public class GameTests : IDisposable {
	Host host;

	string Play (string scene, params string[] lines) {
		host = new Host (scene);
		return Run (lines);
	}

	string Run (params string[] lines) {
		// Keeps only the last frame's line; with no lines it returns the empty string.
		return lines.Aggregate ("", (shown, line) => host.Frame (line));
	}

	public void Dispose () {
		// host stays null in a test that never calls Play.
		host?.Unload ();
	}

	[Theory]
	[InlineData ("GameMenu", "TapToStart", "GameInstruction")]
	[InlineData ("GamePlay", "door", "GameEnd")]
	[InlineData ("GamePlay", "door2", "WorkInProgress")]
	[InlineData ("GameOver", "Restart", "GamePlay")]
	[InlineData ("GameOverPlay", "RestartPlay", "GameTutorial")]
	[InlineData ("GameOver", "Goback", "GameMenu")]
	[InlineData ("Dialogue", "LevelEnded", "GameEnd")]
	[InlineData ("GameEnd", "Continue", "GamePlay")]
	[InlineData ("GameEnd", "Quit", "GameMenu")]
	[InlineData ("WorkInProgress", "backToStart", "GameMenu")]
	[InlineData ("GameEnd", "dialogue", "Dialogue")]
	public void ButtonsAndDoorsLoadTheirScenes (string scene, string line, string loaded) {
		Play (scene, line);
		// The request is loaded at the end of the same frame, so one frame is enough.
		Assert.Equal (loaded, host.scene);
	}

	[Fact]
	public void GalleryShowsTheImageAtIWithinItsBounds () {
		Assert.EndsWith ("image=instruction0", Play ("GameInstruction", "BtnPrev"));
		Assert.EndsWith ("image=instruction1", Run ("BtnNext"));
		Assert.EndsWith ("image=instruction0", Run ("BtnPrev"));
		// From image 0, seven BtnNext reach instruction7, and the eighth leaves it there.
		Assert.EndsWith ("image=instruction7", Run (Enumerable.Repeat ("BtnNext", 8).ToArray ()));
	}

	[Fact]
	public void OnlyAClickOnTheLastImageLeadsIntoTheTutorial () {
		Play ("GameInstruction", new[] { "click" }.Concat (Enumerable.Repeat ("BtnNext", 7)).ToArray ());
		Assert.Equal ("GameInstruction", host.scene);
		Run ("click", "BtnNext");
		Assert.Equal ("GameTutorial", host.scene);
	}

	[Fact]
	public void EachPhysicsStepMovesThePlayerRight () {
		// 0.1 a frame is speed 5 times fixedDeltaTime 0.02.
		Assert.Contains (" x=0.1 ", Play ("GamePlay", ""));
		Assert.Contains (" x=0.2 ", Run (""));
	}

	[Fact]
	public void JumpsAreSpentInTheAirAndRefilledOnTheGround () {
		Assert.Contains ("vy=7 gravity=1 scaleY=1 land=False jump=True layer1=0", Play ("GamePlay", "space"));
		// At y 2 the ground check is two units above the ground's top, so the player is in the
		// air.
		Assert.Contains ("vy=7 gravity=1 scaleY=1 land=True jump=True layer1=1", Run ("at 0 2", "vel 0 -1", "touch"));
		Assert.Contains ("vy=-1 ", Run ("vel 0 -1", "space"));
		Assert.Contains ("vy=7 ", Run ("at 0 0", "space"));
	}

	[Fact]
	public void MovingTowardTheFloorSetsLand () {
		Assert.Contains ("land=True", Play ("GamePlay", "at 0 2", "vel 0 -1"));
		Assert.Contains ("land=False", Run ("at 0 0", "vel 0 0"));
		Assert.Contains ("land=False", Run ("portal", "space", "at 0 2"));
		Assert.Contains ("land=True", Run ("vel 0 1"));
		Assert.Contains ("land=False", Run ("at 0 0", "portal", "space"));
	}

	[Fact]
	public void BallsAreTakenAndAddToTheScore () {
		Assert.Contains ("score=:5 ", Play ("GamePlay", "ball"));
		// The entered ball's object is expected to test false, that is, to have been destroyed.
		Assert.False (host.Enter ("ball"));
		Assert.Contains ("score=:10 ", Run (""));
	}

	[Fact]
	public void PortalsFlipGravityAndTheJump () {
		Assert.Contains ("vy=-7 gravity=-1 scaleY=-1", Play ("GamePlay", "portal", "space"));
		Assert.Contains ("vy=7 gravity=1 scaleY=1", Run ("portal", "space"));
	}

	[Fact]
	public void LeavingTheLevelHidesAndFreezesThePlayerAtEachGameOver () {
		Assert.Contains ("shown=True kinematic=False", Play ("GamePlay", "at 0 -3.9"));
		// -3.9 and -4.1 bracket the height below which the player counts as having left the level.
		Assert.EndsWith ("shown=False kinematic=True, loading GameOver", Run ("at 0 -4.1"));
		Assert.EndsWith ("shown=False kinematic=True, loading GameOver", Run ("Restart", "at 0 60.1"));
	}

	[Fact]
	public void LeavingTheTutorialLoadsItsOwnGameOver () {
		Assert.EndsWith ("shown=False kinematic=True, loading GameOverPlay", Play ("GameTutorial", "at 0 -2.1"));
	}

	[Fact]
	public void GameOverWithNoListenerDoesNothing () {
		// Passes as long as the call throws nothing.
		GameEventManager.TriggerGameOver ();
	}
}
