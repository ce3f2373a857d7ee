// A test a job, played through example/'s levels and commands, and the rules they rest on.
// The engine's state is static: the tests run one at a time. PlayerPrefs stay in memory or a temporary file.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh through Host and drives it with text commands, then checks
/// either the returned screen text or the objects listed in Engine.objects. The helpers read the
/// scene by name, so they only find objects once Play or Drive has loaded a level.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Player_stats.invulnerable is static and outlives a test, so it is cleared before Host.Start.
	/// Passing null gives no PlayerPrefs file. The result is the screen after the last command, or
	/// the start screen when no lines are given.
	/// </summary>
	static string Play(params string[] lines)
	{
		Player_stats.invulnerable = 0;
		string screen = Host.Start(null);
		foreach (string line in lines)
			screen = Host.Do(line);
		return screen;
	}

	/// <summary>
	/// The two extra commands wait for the menu and press New Game, so the given lines run inside
	/// the Game level. For example, Drive("hold D 20") sends three commands after the start.
	/// </summary>
	static string Drive(params string[] lines)
	{
		return Play(new[] { "wait 2", "click New Game" }.Concat(lines).ToArray());
	}

	/// <summary>
	/// The car is looked up on every use, so after New Game reloads the level this finds the new
	/// car and not the old one.
	/// </summary>
	static GameObject Car { get { return GameObject.Find("Car"); } }
	/// <summary>
	/// Besides placing formations, the spawner's prefab fields serve later tests as ready-made
	/// formations to place by hand.
	/// </summary>
	static ObstacleSpawner Spawner { get { return GameObject.Find("Street").GetComponent<ObstacleSpawner>(); } }

	/// <summary>
	/// Only top-level objects count. The suffix "(Clone)" therefore matches every instantiated
	/// formation root, while "Street" also matches the street piece that was not cloned.
	/// </summary>
	static List<GameObject> Roots(string suffix)
	{
		return Engine.objects.FindAll(o => o.name.EndsWith(suffix) && o.transform.parent == null);
	}

	/// <summary>
	/// Only direct children of root are searched, and the first one carrying T wins. LINQ's First
	/// throws if no child has T.
	/// </summary>
	static T Part<T>(GameObject root) where T : Component
	{
		return Engine.objects.Where(o => o.transform.parent == root.transform).Select(o => o.GetComponent<T>()).First(c => c != null);
	}

	/// <summary>
	/// Advances one frame at a time and returns the screen of the first frame in which the named
	/// object exists. There is no frame limit.
	/// </summary>
	static string WaitFor(string name)
	{
		string screen;
		do
			screen = Host.Do("wait 1");
		while (GameObject.Find(name) == null);
		return screen;
	}

	/// <summary>
	/// Comparing this line between two screens shows whether the car moved in between.
	/// </summary>
	static string CarLine(string screen)
	{
		return screen.Split('\n').First(line => line.StartsWith("car "));
	}

	static GameObject Place(GameObject prefab, float x, float y, float z)
	{
		// The copy gets no rotation, whatever the prefab's own rotation is.
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, z), Quaternion.identity);
	}

	[Fact]
	public void FirstRunOnlySetsVolumeThenMenuLoads()
	{
		// The temporary file is deleted at once, so the path names a file that does not exist yet,
		// which is the first-run case.
		string file = Path.GetTempFileName();
		File.Delete(file);
		Assert.Contains("kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded')", Host.Start(file));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayedBefore"));
		Assert.StartsWith("level Menu", Host.Do("wait 2"));
		// Before any slider input, the test expects a first run to leave the volume at 0.5.
		Assert.Equal(0.5f, AudioListener.volume);
		Host.Do("slide 0.8");
		// The save writes the new volume to the file, so the second Host.Start on the same path
		// reads 0.8 back.
		PlayerPrefs.Save();
		Host.Start(file);
		Assert.Contains("volume 0.8", Host.Do("wait 2"));
		File.Delete(file);
	}

	[Fact]
	public void PageCallbackFillsTheBridgeAndTheScoreIsSubmittedEachFrame()
	{
		Play("wait 1");
		PlayerPrefs.SetInt("Player Score", 42);
		// The kong command carries the user id, user name and token separated by '|'. The next
		// line checks that each part reached the bridge.
		Assert.Contains("user ann", Host.Do("kong 7|ann|tok"));
		KongregateBridge bridge = GameObject.Find("KongregateAPI").GetComponent<KongregateBridge>();
		Assert.True(bridge.isKongregate && bridge.userId == 7 && bridge.gameAuthToken == "tok");
		// "(x3)" after three frames means the stored score of 42 is sent once in every frame.
		Assert.Contains("ExternalCall kongregate.stats.submit(Longest_distance_traveled, 42) (x3)", Host.Do("wait 3"));
	}

	[Fact]
	public void VolumeSliderIsAppliedWithinItsRange()
	{
		Assert.Contains("volume 0.8", Play("wait 2", "slide 0.8"));
		// The trailing " |" makes the match exact. A slide to 3 must show exactly 1, not a value
		// that merely starts with 1.
		Assert.Contains("volume 1 |", Host.Do("slide 3"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Sound volume"));
	}

	[Fact]
	public void MainMenuButtonsAndCreditsLayer()
	{
		string credits = Play("wait 2", "click Credits");
		Assert.Contains("label \"Crash sound effect by SoundFan\"\n  label \"Health sound effect by AudioMaker\"\n  button \"Back\"", credits);
		// While the credits show, clicking New Game leaves the screen unchanged, so the menu
		// buttons under the credits layer do not react.
		Assert.Equal(credits, Host.Do("click New Game"));
		Assert.Contains("button \"Credits\"", Host.Do("click Back"));
		Assert.StartsWith("level Score", Host.Do("click Score"));
		Assert.StartsWith("level Game", Play("wait 2", "click New Game"));
	}

	[Fact]
	public void FullScreenAtTheDisplaysResolution()
	{
		Assert.Contains("screen 1920x1080 full screen", Play("wait 2"));
	}

	[Fact]
	public void ScoreBoardShowsTheDistanceAndLeadsOn()
	{
		Play("wait 1");
		PlayerPrefs.SetInt("Player Score", 123);
		Assert.Contains("label \"You drove 123 meters.\"", Host.Do("click Score"));
		Assert.StartsWith("level Menu", Host.Do("click Main Menu"));
		Host.Do("click Score");
		Assert.StartsWith("level Game", Host.Do("click New Game"));
	}

	[Fact]
	public void CarIsPushedThenAcceleratesUpToMaxVelocityAndIsKeptAwake()
	{
		Assert.Contains("speed 20.0", Drive());
		// After the starting push of 20, fifty frames bring the car to 22. The z value of 0.0
		// shows that speeding up never moves it sideways.
		Assert.Contains("z 0.0 speed 22.0", Host.Do("wait 50"));
		Car.rigidbody.velocity = new Vector3(59.99f, 0, 0);
		Host.Do("wait 50");
		// Starting just under 60, fifty frames end between 60 and 60.04. The speed stops close to
		// the cap instead of growing on.
		Assert.InRange(Car.rigidbody.velocity.x, 60, 60.04f);
		Car.GetComponent<Add_Speed>().Max_velocity = 0;
		Rigidbody body = Car.rigidbody;
		body.velocity = new Vector3(0, 0, 0);
		Host.Do("wait 1");
		// With the cap at 0 and the car at rest, the body is still not asleep one frame later.
		Assert.False(body.IsSleeping());
	}

	[Fact]
	public void SteeringPushesSidewaysUpToTheCapAndDampsWhenReleased()
	{
		Drive("hold D 20");
		// Twenty frames of D move the car past z -3 at a sideways speed between -14 and -17.
		// Thirty frames after release, that speed has faded to between -1 and 0.
		Assert.True(Car.transform.position.z < -3);
		Assert.InRange(Car.rigidbody.velocity.z, -17, -14);
		Host.Do("wait 30");
		Assert.InRange(Car.rigidbody.velocity.z, -1, 0);
		Host.Do("hold A 20");
		Assert.InRange(Car.rigidbody.velocity.z, 14, 17);
		// Each Drive restarts the game, so every arrow key is tested from a fresh car.
		Drive("hold RightArrow 20");
		Assert.InRange(Car.rigidbody.velocity.z, -17, -14);
		Drive("hold LeftArrow 20");
		Assert.InRange(Car.rigidbody.velocity.z, 14, 17);
	}

	[Fact]
	public void HealthShownAndPauseStopsTime()
	{
		Assert.Contains("label \"Health: 3\"", Drive());
		string paused = Host.Do("press P");
		Assert.Contains("label \"Press P to unpause the game\"", paused);
		// While paused, the car line is unchanged after ten frames. One frame after unpausing it
		// differs.
		Assert.Equal(CarLine(paused), CarLine(Host.Do("wait 10")));
		Assert.DoesNotContain("unpause", Host.Do("press P"));
		Assert.NotEqual(CarLine(paused), CarLine(Host.Do("wait 1")));
	}

	[Fact]
	public void GameOverByHealthOrSpeedSavesTheDistance()
	{
		Drive();
		// With health at 0, the level is still Game after one frame. The score screen appears
		// within the next ten frames.
		Player_stats.Health = 0;
		Assert.StartsWith("level Game", Host.Do("wait 1"));
		GameObject car = Car;
		car.transform.position = new Vector3(55.5f, 0.5f, 50);
		string screen = Host.Do("wait 10");
		// The distance is the car's x cut down to an int, so 55.5 shows as 55. The next frame
		// submits that same number.
		Assert.Contains("You drove " + (int)car.transform.position.x + " meters.", screen);
		Assert.Contains("submit(Longest_distance_traveled, " + (int)car.transform.position.x + ")", Host.Do("wait 1"));
		Assert.Contains("Health 3", Host.Do("click New Game"));
		Host.Do("wait 10");
		Car.transform.position = new Vector3(77.7f, 0.5f, 50);
		Car.rigidbody.velocity = new Vector3(0, 0, 0);
		// Zero velocity and a zero cap leave the car stopped, and a stopped car also ends the run.
		// Here 77.7 is reported as 77 meters.
		Car.GetComponent<Add_Speed>().Max_velocity = 0;
		Assert.Contains("You drove 77 meters.", Host.Do("wait 2"));
	}

	[Fact]
	public void StreetPiecesFarBehindAreReplacedFurtherAhead()
	{
		Drive();
		Car.transform.position = new Vector3(400, 0.5f, 50);
		Host.Do("wait 1");
		// With the car at x 400, the original street piece and its clones stand at 300 to 700, 100
		// apart.
		Assert.Equal(new float[] { 300, 400, 500, 600, 700 }, Roots("Street").Concat(Roots("Street(Clone)")).Select(o => o.transform.position.x).OrderBy(x => x));
	}

	[Fact]
	public void OneFormationPerSpawnPointPastX100AndPillarsOnTheGround()
	{
		Drive("wait 1");
		// One frame into the game there is one formation clone at each of x 200, 300 and 400.
		Assert.Equal(new float[] { 200, 300, 400 }, Roots("(Clone)").Select(o => o.transform.position.x).OrderBy(x => x));
		foreach (RandomHeightScaler pillar in Engine.objects.Select(o => o.GetComponent<RandomHeightScaler>()).Where(c => c != null))
		{
			Assert.InRange(pillar.transform.localScale.y, 25, 124);
			// Each pillar's y position equals half its height, whatever height between 25 and 124
			// it was given.
			Assert.Equal(pillar.transform.localScale.y / 2, pillar.transform.position.y, 3);
		}
	}

	[Fact]
	public void ObstacleSpawnerPlacesAll14ByTheRulesOfItsComments()
	{
		Drive();
		ObstacleSpawner spawner = Spawner;
		spawner.transform.localPosition = new Vector3(100, 1, 3);
		// Start is called directly, so the spawner can be run again at any chosen position. At x
		// 100 the total number of clone roots is still three.
		spawner.Start();
		Assert.Equal(3, Roots("(Clone)").Count);
		spawner.transform.localPosition = new Vector3(250, 1, 3);
		spawner.transform.localRotation = Quaternion.Euler(0, 10, 0);
		// The formation choice is random, so 400 runs are used to expect every one of the 14
		// formations to come up.
		for (int i = 0; i < 400; i++)
			spawner.Start();
		string[] spawnerRotation = { "Loose_Pillar_field", "Archway", "Double_Archway", "Staggered_Pillar_field" };
		string[] spawnerPosition = { "Circular_minefield", "Mine_field_with_health", "Outer_walls", "Center_wall", "Swinging_arm" };
		// Keeping only x 250 leaves out the three formations made at 200, 300 and 400.
		List<GameObject> placed = Roots("(Clone)").FindAll(o => o.transform.position.x == 250);
		Assert.Equal(14, placed.Select(o => o.name).Distinct().Count());
		foreach (GameObject formation in placed)
		{
			string name = formation.name.Replace("(Clone)", "");
			// The five formations named in spawnerPosition keep the spawner's offset (250, 1, 3).
			// All others sit at (250, 0, 0).
			Assert.Equal(spawnerPosition.Contains(name) ? "(250.0, 1.0, 3.0)" : "(250.0, 0.0, 0.0)", formation.transform.position.ToString());
			// Only the four formations in spawnerRotation take the spawner's 10 degree turn. All
			// others stay at 0 degrees.
			Assert.Equal(spawnerRotation.Contains(name) ? 10 : 0, formation.transform.eulerAngles.y, 2);
		}
	}

	[Fact]
	public void CrashCostsHealthOnceWhileInvulnerable()
	{
		Drive();
		List<GameObject> obstacles = Engine.objects.FindAll(o => o.GetComponent<Collide_Damage>() != null);
		Car.transform.position = obstacles[0].transform.position;
		string screen = Host.Do("wait 1");
		// The first crash cuts the speed to 10.1, takes one health point, starts 1.23 of
		// invulnerability and hides the model.
		Assert.Contains("speed 10.1 | Health 2 | invulnerable 1.23 | model hidden", screen);
		Assert.Contains("sound Crash at", screen);
		Assert.Contains("model shown", Host.Do("wait 5"));
		Car.transform.position = obstacles[1].transform.position;
		screen = Host.Do("wait 1");
		// A second crash while still invulnerable plays the sound but leaves health at 2. Both
		// obstacles are removed either way.
		Assert.Contains("Health 2 | invulnerable 1.", screen);
		Assert.Contains("sound Crash at", screen);
		Assert.DoesNotContain(obstacles[0], Engine.objects);
		Assert.DoesNotContain(obstacles[1], Engine.objects);
	}

	[Fact]
	public void NonCarCollidersAreIgnored()
	{
		Drive();
		GameObject trigger = GameObject.Find("BomberTrigger");
		GameObject obstacle = Engine.objects.Find(o => o.GetComponent<Collide_Damage>() != null);
		// An obstacle placed on the bomber trigger causes no sound, removes neither object and
		// spawns no bomber. Only the car sets these off.
		obstacle.transform.position = trigger.transform.position;
		Assert.DoesNotContain("sound", Host.Do("wait 1"));
		Assert.Contains(obstacle, Engine.objects);
		Assert.Null(GameObject.Find("Bomber(Clone)"));
		Assert.Contains(trigger, Engine.objects);
	}

	// The car meets the pickup of a new formation placed at its x plus ahead; the pickup is gone a frame later.
	static string PickUp<T>(GameObject formation, float ahead) where T : Component
	{
		GameObject pickup = Part<T>(Place(formation, Car.transform.position.x + ahead, 0, 0)).gameObject;
		string screen = Host.Do("wait 1");
		// A pickup is removed in the same frame the car meets it.
		Assert.DoesNotContain(pickup, Engine.objects);
		return screen;
	}

	[Fact]
	public void MedkitHealsAndGoes()
	{
		Drive();
		string screen = PickUp<Medkit>(Spawner.Mine_field_with_health, 0);
		Assert.Contains("sound Health at", screen);
		// The medkit raises health from the starting 3 to 4.
		Assert.Contains("Health 4", screen);
	}

	[Fact]
	public void ShieldMakesInvulnerableAndBlinks()
	{
		Drive();
		string screen = PickUp<Shield>(Spawner.Spinner_archway_with_shield, 10);
		Assert.Contains("sound Shield at", screen);
		// A shield leaves health at 3 but sets about five of invulnerability, during which the
		// model is hidden.
		Assert.Contains("Health 3 | invulnerable 4.98 | model hidden", screen);
	}

	[Fact]
	public void ObjectsFarBehindTheCarAreRemoved()
	{
		Drive();
		WaitFor("Bomber(Clone)");
		GameObject bomber = GameObject.Find("Bomber(Clone)");
		// A bomber 55 behind the car is removed after one frame.
		Car.transform.position = new Vector3(bomber.transform.position.x + 55, 0.5f, 50);
		Host.Do("wait 1");
		Assert.DoesNotContain(bomber, Engine.objects);
		Car.transform.position = new Vector3(600, 0.5f, 50);
		Host.Do("wait 1");
		// With the car at 600, nothing that carries DespawnBehindCar is left below x 450.
		Assert.DoesNotContain(Engine.objects, o => o.transform.position.x < 450 && o.GetComponent<DespawnBehindCar>() != null);
	}

	[Fact]
	public void MovingObstaclesTurnAndSlide()
	{
		Drive();
		// Each formation goes far ahead at x 5000, at its own z, so the car meets none of them
		// during the test.
		Transform arrow = Part<Rotate>(Place(Spawner.Spinner_arrow_formation, 5000, 0, 0)).transform;
		Transform spinner = Part<Rotate_spinner>(Place(Spawner.Spinner_archway_with_shield, 5000, 0, 40)).transform;
		Transform arm = Part<Rotate_swinging_arm>(Place(Spawner.Swinging_arm, 5000, 0, 80)).transform;
		Transform slider = Part<Slide_slider>(Place(Spawner.slider, 5000, 0, 0)).transform;
		Host.Do("wait 10");
		Assert.Equal(18, arrow.eulerAngles.y, 1);
		Assert.Equal(24, spinner.eulerAngles.y, 1);
		// The arm may swing either way. IEEERemainder maps 350 degrees to -10, so the absolute
		// value catches both directions.
		Assert.Equal(10, System.Math.Abs(System.Math.IEEERemainder(arm.eulerAngles.y, 360)), 1);
		// After ten frames the slider is 2 from center. Over 300 frames it travels between about
		// -11.6 and 11.6.
		Assert.Equal(2, System.Math.Abs(slider.position.z), 2);
		List<float> seen = new List<float>();
		for (int i = 0; i < 300; i++)
		{
			Host.Do("wait 1");
			seen.Add(slider.position.z);
		}
		Assert.InRange(seen.Min(), -11.7f, -11.5f);
		Assert.InRange(seen.Max(), 11.5f, 11.7f);
	}

	[Fact]
	public void BomberMadeAtTheTriggerDropsOneBomb()
	{
		Drive();
		// A long invulnerability keeps health unchanged through any hits during the waits that
		// follow.
		Player_stats.invulnerable = 100;
		Assert.Contains("console (0.0, 0.0, 15", WaitFor("Bomber(Clone)"));
		GameObject bomber = GameObject.Find("Bomber(Clone)");
		Assert.Null(GameObject.Find("BomberTrigger"));
		Assert.Equal("(150.0, 35.0, 0.0)", bomber.transform.position.ToString());
		Assert.Equal(40, bomber.rigidbody.velocity.x, 2);
		WaitFor("Bomb(Clone)");
		GameObject bomb = GameObject.Find("Bomb(Clone)");
		// The bomb appears 20 to 21 ahead of the car.
		Assert.InRange(bomb.transform.position.x - Car.transform.position.x, 20, 21);
		for (int i = 0; i < 300; i++)
		{
			Host.Do("wait 1");
			// Every later frame is checked for a second bomb, so the bomber drops only one.
			Assert.DoesNotContain(Engine.objects, o => o.name == "Bomb(Clone)" && o != bomb);
		}
	}

	[Fact]
	public void BombExplodesGrowsShrinksAndRemovesWhatItTouches()
	{
		Drive();
		// The bomb prefab is reached through the trigger, then its bomber, then the DropBomb
		// component. It is placed beside an Outer_walls formation at x 1000.
		Place(GameObject.Find("BomberTrigger").GetComponent<BomberTrigger>().Bomber.GetComponent<DropBomb>().Bomb, 1000, 4, 14);
		GameObject formation = Place(Spawner.Outer_walls, 1000, 0, 0);
		List<GameObject> walls = Engine.objects.FindAll(o => o.transform.parent == formation.transform);
		float largest = 0;
		for (int i = 0; i < 200; i++)
		{
			Host.Do("wait 1");
			// Frames without an explosion count as a scale of 0, so largest keeps the peak size
			// across the whole run.
			largest = System.Math.Max(largest, GameObject.Find("Explosion")?.transform.localScale.x ?? 0);
		}
		Assert.InRange(largest, 30, 31);
		Assert.Null(GameObject.Find("Explosion") ?? GameObject.Find("Bomb(Clone)"));
		// The explosion removes the wall it reaches, the second child, and leaves the first one
		// standing.
		Assert.DoesNotContain(walls[1], Engine.objects);
		Assert.Contains(walls[0], Engine.objects);
	}

	[Fact]
	public void OneCameraDrawsInWireframeTheOtherSolid()
	{
		Assert.Contains("camera Main Camera: solid\ncamera Wireframe Camera: wireframe", Drive());
		// The test expects GL.wireframe to be off again once the frame is done, so the wireframe
		// setting does not carry over to the solid camera.
		Assert.False(GL.wireframe);
	}
}
