using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of ../shared/JOBS.md, then the rules they rest on; each plays the levels that example/ builds with the commands a player types.</summary>
public class JobTests {
	/// <summary>
	/// Screen.width over 100; the tests expect a bar this many pixels wide for each 5 percent, so
	/// 30 percent is 10.24 × 30 / 5 = 61.44.
	/// </summary>
	const float HudW = 1024 / 100f;

	/// <summary>
	/// "wait 0" rounds to no frames, but Hold always runs at least one, so Awake and Start have run
	/// when a test begins. No keys are held, so no release frame follows.
	/// </summary>
	static void Start(string level) {
		Levels.Register();
		Engine.Load(level);
		Play("wait 0");
	}

	/// <summary>
	/// Each command goes through the same parser the host uses.
	/// </summary>
	static void Play(params string[] commands) {
		foreach (string command in commands) Program.Run(command);
	}

	/// <summary>
	/// Finds the first active object of that name. An absent or inactive one makes this throw,
	/// which fails the test.
	/// </summary>
	static T Script<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	/// <summary>
	/// Levels.Art names each texture after its field, so the image name picks out one kind of
	/// drawing.
	/// </summary>
	static List<Rect> Drawn(string image) => Engine.drawn.Where(d => d.image == image).Select(d => d.rect).ToList();

	static List<GameObject> All(params string[] names) => Engine.Objects.Where(o => names.Contains(o.name)).ToList();

	static Vector3 Position(string name) => GameObject.Find(name).transform.position;

	/// <summary>Puts a ship where a job happens; it touches what is there from the next frame.</summary>
	static void Put(string holder, float x, float z) {
		// The world position is set between frames, so the Triggers pass of the next frame
		// measures from the new place before any Update runs.
		GameObject.Find(holder).transform.position = new Vector3(x, 0, z);
		Play("wait 0");
	}

	/// <summary>
	/// The speaker writes its Play lines to Console.Out, so swapping the writer captures them. The
	/// finally restores the real writer even when a command throws.
	/// </summary>
	static string Heard(params string[] commands) {
		TextWriter console = Console.Out;
		StringWriter heard = new StringWriter();
		Console.SetOut(heard);
		try {
			Play(commands);
		} finally {
			Console.SetOut(console);
		}
		return heard.ToString();
	}

	static string Playing() => Script<AudioSource>("Main Camera").clip.name;

	/// <summary>
	/// Wrecks and coins come at random, so this waits up to 600 seconds in one-second steps. Single
	/// then fails if none came, or if two coins are out at once.
	/// </summary>
	static GameObject WaitForCoin() {
		for (int second = 0; second < 600 && All("Pickup(Clone)").Count == 0; second++) Play("wait 1");
		return All("Pickup(Clone)").Single();
	}

	/// <summary>
	/// "click 512 500" is expected to hit the start button drawn after W. The load asked for in
	/// that frame happens at its end, and "wait 0" runs one frame of the new level. Assert.Same
	/// shows that the menu object came through the load unchanged.
	/// </summary>
	[Fact]
	public void MainMenu_AnyKeyShowsTheCharacterScreen_AndStartLoadsScene1KeepingTheMenu() {
		Start("MainMenu");
		Assert.Single(Drawn("logoTex"));
		Play("W");
		Assert.Empty(Drawn("logoTex"));
		Assert.Single(Drawn("startButton"));
		GameObject menu = GameObject.Find("MainMenuCamera");

		Play("click 512 500", "wait 0");
		Assert.NotNull(GameObject.Find("Main Camera"));
		Assert.Same(menu, GameObject.Find("MainMenuCamera"));
		Assert.True(menu.GetComponent<PlayMusic>().fadeOutReady);
	}

	[Fact]
	public void Music_PlaysTrack0ThenFadesInTrack1_AndSwitchesAfterItsWaits() {
		// Engine.Load is called without Start's extra frame, so whatever the menu plays in its
		// first frame falls inside the first capture.
		Levels.Register();
		Engine.Load("MainMenu");
		string menu = Heard("wait 43.5");
		Assert.Contains("plays track0", menu);
		Assert.DoesNotContain("track1", menu);
		Assert.Contains("plays track0", Heard("wait 1"));
		Play("W", "click 512 500");
		Assert.Contains("plays track1", Heard("wait 2.5"));
		Assert.Single(Regex.Matches(Heard("wait 80"), "plays track1"));
		Assert.InRange(Script<AudioSource>("MainMenuCamera").volume, 0.05f, 0.06f);

		Script<PlayMusic>("MainMenuCamera").dead = true;
		Assert.Equal(new[] { "track4" }, Regex.Matches(Heard("wait 100"), @"plays (\w+)").Select(m => m.Groups[1].Value));
	}

	/// <summary>
	/// The test takes the first gasBarTex and poopBarTex drawn as Player 1's and the second as
	/// Player 2's.
	/// </summary>
	[Fact]
	public void Hud_StepsThroughTwoIntros_AndItsBarsFollowGasAndPoop() {
		Start("Scene1");
		Assert.Single(Drawn("introTex"));
		Play("click 0 0");
		Assert.Empty(Drawn("introTex"));
		Assert.Single(Drawn("intro2Tex"));
		Play("click 0 0");
		Assert.Empty(Drawn("intro2Tex"));

		PlayerControl player1 = Script<PlayerControl>("PlayerHolder");
		Player2Control player2 = Script<Player2Control>("Player2Holder");
		player1.poopPercentage = 30;
		player2.poopPercentage = 60;
		Play("W", "UpArrow");
		Assert.True(player1.gasPercentage < 91 && player2.gasPercentage < 91);
		Assert.Equal(HudW * player1.gasPercentage / 5, Drawn("gasBarTex")[0].width, 3);
		Assert.Equal(HudW * player2.gasPercentage / 5, Drawn("gasBarTex")[1].width, 3);
		Assert.Equal(HudW * 30 / 5, Drawn("poopBarTex")[0].width, 3);
		Assert.Equal(HudW * 60 / 5, Drawn("poopBarTex")[1].width, 3);
	}

	/// <summary>
	/// The holder starts at x -130, so -140.2 means it moved 10.2 toward -x. The first dropping
	/// lies at x -160, and with radii 5 and 5 contact starts at x -150, where the holder is
	/// expected to stop. After A turns the ship, the thrust moves it along -z with x unchanged.
	/// </summary>
	[Fact]
	public void Player1_ThrustsAwayFromItsFacingAt10_WithEffectAndSound_StopsOnADropping_AndTurns() {
		Start("Scene1");
		Play("W", "wait 1");
		Assert.Equal(-140.2f, Position("PlayerHolder").x, 1);
		Assert.Single(All("FartEffect(Clone)"));
		Assert.StartsWith("playerMove", Playing());
		Assert.InRange(Script<PlayerControl>("PlayerHolder").gasPercentage, 90, 92);

		Play("wait 2");
		Vector3 stopped = Position("PlayerHolder");
		Assert.InRange(stopped.x, -150.3f, -149.7f);
		Play("A for 0.9", "W", "wait 1");
		Assert.Equal(stopped.x, Position("PlayerHolder").x, 1);
		Assert.Equal(-10.2f, Position("PlayerHolder").z, 1);
		Assert.Single(All("FartEffect(Clone)"));
	}

	/// <summary>
	/// Player 2's thrust after the turn moves the holder along -z while x holds at 130. Put at 152
	/// leaves the ship 8 from the dropping at 160, inside the 10 for contact, yet the next thrust
	/// still moves it 10.2 along -z.
	/// </summary>
	[Fact]
	public void Player2_ThrustsTowardItsFacing_WithEffectAndSound_AndTurns() {
		Start("Scene1");
		Play("RightArrow for 0.9", "UpArrow", "wait 1");
		Assert.Equal(130, Position("Player2Holder").x, 1);
		Assert.Equal(-10.2f, Position("Player2Holder").z, 1);
		Assert.Single(All("FartEffect(Clone)"));
		Assert.StartsWith("playerMove", Playing());

		Put("Player2Holder", 152, 0);
		Play("UpArrow", "wait 1");
		Assert.Equal(-10.2f, Position("Player2Holder").z, 1);
		Assert.Equal(2, All("FartEffect(Clone)").Count);
	}

	/// <summary>
	/// Runs from the menu through both intro clicks, so the whole path into play is covered. One
	/// pick leaves the dropping at health 5 with its small visual shown. The delivery is expected
	/// to give 10 percent, full gas, the first size marker and a poop bar a tenth as wide as the
	/// empty bar.
	/// </summary>
	[Fact]
	public void Droppings_SpacePicksALoad_AndTheOwnBaseTakesIt() {
		Start("MainMenu");
		Play("W", "click 512 500", "wait 0.1", "click 0 0", "click 0 0", "W", "wait 2.5", "Space");
		PlayerControl player = Script<PlayerControl>("PlayerHolder");
		PoopHealth dropping = Script<PoopHealth>("Poop");
		Assert.True(player.hasPoop);
		Assert.Equal(5, dropping.health);
		Assert.True(dropping.small.active);
		Assert.StartsWith("poopPickup", Playing());

		Play("A for 1.8", "W", "wait 4", "Space");
		Assert.False(player.hasPoop);
		Assert.Equal(10, player.poopPercentage);
		Assert.True(Script<PlayerRotate>("PlayerShip").depositSizes[0].active);
		Assert.Equal(100, player.gasPercentage);
		Assert.StartsWith("poopDeposit", Playing());
		Assert.Equal(Drawn("emptyBarTex")[0].width / 10, Drawn("poopBarTex")[0].width, 3);
	}

	/// <summary>
	/// z -32 is 8 from the carrot at z -40, within the 10 for contact. z -12 is 12 from the base at
	/// the origin of its side, within the 15 for contact. Player 2 repeats this at x 100 with the
	/// corn.
	/// </summary>
	[Fact]
	public void Artifacts_AreCarriedAndDeliveredToTheOwnBase() {
		Start("Scene1");
		Put("PlayerHolder", -100, -32);
		Play("Space");
		PlayerRotate player1 = Script<PlayerRotate>("PlayerShip");
		Assert.Null(GameObject.Find("Carrot"));
		Assert.True(player1.carrotHoldingVisual.active && player1.playerControl.hasCarrot);
		Put("PlayerHolder", -100, -12);
		Play("Space");
		Assert.Equal(1, player1.playerControl.artifactCount);
		Assert.True(player1.carrotDepositVisual.active && !player1.carrotHoldingVisual.active);

		Put("Player2Holder", 100, -32);
		Play("RightControl");
		Put("Player2Holder", 100, -12);
		Play("RightControl");
		Player2Rotate player2 = Script<Player2Rotate>("Player2Ship");
		Assert.Equal(1, player2.player2Control.artifactCount);
		Assert.True(player2.cornDepositVisual.active);
	}

	/// <summary>
	/// After 2.1 seconds one thing has been launched. It is expected to move 10 along -z in a
	/// second while turning, and to be gone 28.5 seconds later. Put places the ship 20 from the
	/// coin along its path, 3 beyond contact for radii 5 and 12, so the coin reaches it within the
	/// next half second.
	/// </summary>
	[Fact]
	public void Spawner_LaunchesAWreckOrCoinEvery30s_RemovedNearTheTarget_AndAShipCatchesACoin() {
		Start("Scene1");
		Play("wait 2.1");
		GameObject first = All("Wreckage(Clone)", "Pickup(Clone)").Single();
		Vector3 start = first.transform.position, facing = first.transform.forward;
		Play("wait 1");
		Assert.Equal(start.z - 10, first.transform.position.z, 1);
		Assert.True(first.transform.forward != facing);
		Play("wait 28.5");
		Assert.Empty(All("Wreckage(Clone)", "Pickup(Clone)"));

		GameObject coin = WaitForCoin();
		Put("PlayerHolder", 0, coin.transform.position.z - 20);
		Play("wait 0.5");
		Assert.Empty(All("Pickup(Clone)"));
		Assert.True(Script<PlayerControl>("PlayerHolder").hasPickup);
		Assert.True(Script<PlayerRotate>("PlayerShip").pickupHoldingVisual.active);
		Assert.StartsWith("catchCoin", Playing());
	}

	/// <summary>
	/// x -14 is 14 from the mothership at the origin, inside its 10 plus the ship's 5. The laser's
	/// attack point and launcher sit 10 above the mothership, and the contact effect is expected 10
	/// above Player 2's holder.
	/// </summary>
	[Fact]
	public void Laser_ACoinAtTheMothershipStopsTheOtherPlayer_TracksIt_AndReturnsToTheLauncher() {
		Start("Scene1");
		WaitForCoin();
		Put("PlayerHolder", -14, 0);
		Play("UpArrow", "wait 16");
		Assert.True(Script<PlayerControl>("PlayerHolder").hasPickup);

		Play("Space");
		Player2MoveForward target = Script<Player2MoveForward>("Player2Holder");
		Assert.True(target.stopped);
		Assert.InRange(target.player2Control.gasPercentage, 0, 0.2f);
		Play("wait 0.6");
		Vector3 above = Position("Player2Holder") + Vector3.up * 10;
		Assert.True(All("LaserContactEffect(Clone)").Single().transform.position == above);
		Assert.StartsWith("impactLaser", Playing());
		LaserDirected laser = Script<LaserDirected>("MothershipVisual");
		Assert.True(laser.attackPoint.transform.position == Position("Player2Holder"));
		Play("wait 1.2");
		Assert.True(laser.attackPoint.transform.position == laser.launcher.transform.position);
	}

	/// <summary>
	/// Each round takes a load and delivers it for both directions of travel; ten deliveries of 10
	/// percent each reach the win screen. With timeScale 0, deltaTime is 0, so a thrust leaves the
	/// holder in place. The restart click reloads the menu, and the single menu object afterwards
	/// is a different instance from the one found at the start.
	/// </summary>
	[Fact]
	public void Win_TheTenthDeliveryPausesTime_UntilRestartLoadsANewMainMenu() {
		Start("MainMenu");
		GameObject menu = GameObject.Find("MainMenuCamera");
		Play("W", "click 512 500");
		for (int delivery = 0; delivery < 10; delivery++) Play("W", "wait 16", "Space", "A for 1.8", "W", "wait 16", "Space", "A for 1.8");
		Assert.Single(Drawn("player1WinTex"));
		Vector3 position = Position("PlayerHolder");
		Play("W", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(position == Position("PlayerHolder"));

		Play("click 512 500", "wait 0");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("Main Camera"));
		Assert.NotSame(menu, All("MainMenuCamera").Single());
		Assert.Single(Drawn("logoTex"));
	}

	/// <summary>
	/// Levels.Art gives each list two clips, so 40 calls are expected to have sounded both. The two
	/// sets of names are compared in sorted order.
	/// </summary>
	[Fact]
	public void ManageAudio_PlaysARandomClipOfEachEventsOwnList_OnTheMainCamera() {
		Start("Scene1");
		ManageAudio audio = Script<ManageAudio>("Main Camera");
		var events = new (Action play, List<AudioClip> clips)[] {
			(audio.AudioPlayerMove, audio.playerMove), (audio.CollectPoop, audio.poopPickup), (audio.DepositPoop, audio.poopDeposit),
			(audio.CatchCoin, audio.catchCoin), (audio.DepositCoin, audio.depositCoin), (audio.LaserImpact, audio.impactLaser),
			(audio.ShipImpact, audio.impactShip),
		};
		foreach (var (play, clips) in events) {
			HashSet<string> heard = new HashSet<string>();
			for (int i = 0; i < 40; i++) {
				play();
				heard.Add(Playing());
			}
			Assert.Equal(clips.Select(c => c.name).OrderBy(n => n), heard.OrderBy(n => n));
		}
	}

	/// <summary>
	/// Levels renames its one placed tile to plain SceneryTile. When that tile is gone, the tile
	/// found is a copy named with (Clone), placed near SceneryStart at x 200.
	/// </summary>
	[Fact]
	public void Scenery_Spins_TilesScrollAndAreReplacedAtTheStart_AndEffectsAreRemovedAfter3s() {
		Start("Scene1");
		string[] spinning = { "Asteroid", "Carrot", "Corn", "MothershipVisual", "RotateArtifactsP1", "RotateArtifactsP2", "Rotater", "Poop" };
		Vector3[] facing = spinning.Select(name => GameObject.Find(name).transform.forward).ToArray();
		Play("W", "wait 1");
		Assert.All(spinning.Zip(facing), spun => Assert.True(GameObject.Find(spun.First).transform.forward != spun.Second, spun.First));
		Assert.Equal(-21.2f, Position("SceneryTile").x, 1);
		Assert.Single(All("FartEffect(Clone)"));
		Play("wait 2.1");
		Assert.Empty(All("FartEffect(Clone)"));

		Play("wait 7");
		Assert.Null(GameObject.Find("SceneryTile"));
		Assert.InRange(All("SceneryTile(Clone)").Single().transform.position.x, 180, 200);
	}

	/// <summary>
	/// D held for 0.2 seconds turns the ship, so the next thrust counts as a new direction and
	/// gives 10 again. With gas set to 5, the thrust that follows is expected to leave the holder
	/// stopped and in place. After 40 seconds the gas is exactly 100.
	/// </summary>
	[Fact]
	public void Flight_ASecondThrustTheSameWayGives20_ATurnedOne10_UnderTenGasStops_GasStaysAtMost100() {
		Start("Scene1");
		PlayerMoveForward move = Script<PlayerMoveForward>("PlayerHolder");
		Play("W");
		Assert.Equal(10, move.speed);
		Play("W");
		Assert.Equal(20, move.speed);
		Play("D for 0.2", "W");
		Assert.Equal(10, move.speed);

		move.playerControl.gasPercentage = 5;
		Play("wait 0", "W");
		Vector3 position = Position("PlayerHolder");
		Play("wait 1");
		Assert.True(move.stopped && position == Position("PlayerHolder"));
		Play("wait 40");
		Assert.Equal(100, move.playerControl.gasPercentage);
	}

	/// <summary>
	/// x -112 is 12 from the base at -100 (contact up to 15) and 48 from the dropping at -160. x
	/// -152 is 8 from that dropping (contact up to 10) and 52 from the base. The final "wait 0" is
	/// needed because Destroy removes the dropping only at the end of a frame.
	/// </summary>
	[Fact]
	public void Droppings_TheBaseTakesNoLoadThatIsNotHeld_OneLoadIsHeldAtATime_TwoLoadsUseADroppingUp() {
		Start("Scene1");
		PlayerControl player = Script<PlayerControl>("PlayerHolder");
		Put("PlayerHolder", -112, 0);
		Play("Space");
		Assert.Equal(0, player.poopPercentage);

		GameObject dropping = GameObject.Find("Poop");
		Put("PlayerHolder", -152, 0);
		Play("Space", "Space");
		Assert.Equal(5, dropping.GetComponent<PoopHealth>().health);
		Put("PlayerHolder", -112, 0);
		Play("Space");
		Put("PlayerHolder", -152, 0);
		Play("Space", "wait 0");
		Assert.DoesNotContain(dropping, Engine.Objects);
		Assert.Equal(10, player.poopPercentage);
	}

	/// <summary>
	/// Player 2 picks with LeftControl and delivers with RightControl, at the same distances as
	/// Player 1 but on the +x side.
	/// </summary>
	[Fact]
	public void Player2_PicksAndDeliversWithEitherCtrlKey() {
		Start("Scene1");
		Player2Control player = Script<Player2Control>("Player2Holder");
		Put("Player2Holder", 152, 0);
		Play("LeftControl");
		Assert.True(player.hasPoop);
		Put("Player2Holder", 112, 0);
		Play("RightControl");
		Assert.Equal(10, player.poopPercentage);
	}
}
