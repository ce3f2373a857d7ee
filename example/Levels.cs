// The host's part: the levels, built in code as loading their scenes would. Placeholders: boxes, no art, no sound
// data, and values picked so that a drive meets every job.
using System.Collections.Generic;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// Collects every object Prefab makes during Game, in order. Street reads it to fill spawner
	/// fields. Game's end hands each one to Engine.Prefab and clears the list, so a later Game load
	/// starts from an empty list.
	/// </summary>
	static readonly List<GameObject> prefabs = new List<GameObject>();
	static readonly AudioClip Crash_sound = new AudioClip { name = "Crash" };

	/// <summary>
	/// The keys are the names Engine.Load and Application.LoadLevel take. Host.Start calls this
	/// after Engine.Reset, which empties the table.
	/// </summary>
	public static void Register()
	{
		Engine.levels["Init"] = Init;
		Engine.levels["Menu"] = Menu;
		Engine.levels["Score"] = Score;
		Engine.levels["Game"] = Game;
	}

	static void Init()
	{
		// The name must stay "KongregateAPI" because the host's kong command finds the object by
		// it. KongregateBridge's Awake keeps this object across loads, so VolumeApplier, on the
		// same object, survives them too.
		GameObject api = new GameObject("KongregateAPI");
		api.AddComponent<KongregateBridge>();
		api.AddComponent<VolumeApplier>();
		new GameObject("Initialization").AddComponent<Initialization>();
	}

	static void Menu()
	{
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<MainMenu>();
		menu.AddComponent<ResolutionSetter>();
	}

	static void Score()
	{
		new GameObject("Score").AddComponent<Display_Score>();
	}

	static void Game()
	{
		// Turned 90 degrees about y, the car's local z points along world +x. That is where the
		// street pieces are laid, and the host prints the car's x velocity as its speed.
		GameObject car = Make("Car", null, new Vector3(0, 0.5f, 0), new Vector3(4, 1, 2));
		car.transform.localRotation = Quaternion.Euler(0, 90, 0);
		// Gravity would lower the car each physics step, and colliders here only report overlaps,
		// so nothing would hold it up.
		car.AddComponent<Rigidbody>().useGravity = false;
		car.AddComponent<Collider>();
		car.AddComponent<Player_stats>().minspeed = 5;
		Add_Speed speed = car.AddComponent<Add_Speed>();
		speed.StartSpeed = 1000;
		speed.Acceleration = 2;
		speed.Max_velocity = 60;
		Movement movement = car.AddComponent<Movement>();
		movement.MovementSpeed = 100;
		movement.Max_velocity = 15;
		car.AddComponent<NoSleep>();
		Make("Car_Model", car, new Vector3(0, 0, 0), Vector3.one).AddComponent<Renderer>();
		// Cameras render in the order they were made, and each records whether GL.wireframe was on
		// while it rendered.
		GameObject solid = new GameObject("Main Camera");
		solid.AddComponent<Camera>();
		solid.AddComponent<Stop_wireframe>();
		GameObject wire = new GameObject("Wireframe Camera");
		wire.AddComponent<Camera>();
		wire.AddComponent<Render_wireframe>();
		new GameObject("Pause").AddComponent<PauseMenu>();

		GameObject explosion = Prefab("Explosion", new Vector3(2, 2, 2));
		explosion.AddComponent<Collider>();
		ScaleGrower grower = explosion.AddComponent<ScaleGrower>();
		grower.growspeed = 20;
		grower.MaxSize = 30;
		GameObject bomb = Prefab("Bomb", Vector3.one);
		bomb.AddComponent<Rigidbody>();
		FallExplosion fall = bomb.AddComponent<FallExplosion>();
		fall.Explosion = explosion;
		fall.Explode_height = 2;
		GameObject bomber = Prefab("Bomber", new Vector3(6, 2, 6));
		bomber.transform.localRotation = Quaternion.Euler(0, 0, -90);
		Rigidbody body = bomber.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.mass = 3;
		bomber.AddComponent<CarBoost>();
		DropBomb drop = bomber.AddComponent<DropBomb>();
		drop.Bomb = bomb;
		drop.Drop_Distance = 20;
		bomber.AddComponent<Recycle>().Max_distance = 50;
		// The car's box (4 by 1 by 2; Overlap ignores rotation) meets this one (2 by 10 by 30)
		// when their x gap is under (4 + 2) / 2 = 3. So it touches once, as the car's center
		// passes x 147 heading for 150.
		GameObject trigger = Make("BomberTrigger", null, new Vector3(150, 0.5f, 0), new Vector3(2, 10, 30));
		trigger.AddComponent<Collider>();
		trigger.AddComponent<BomberTrigger>().Bomber = bomber;

		// Must run before any Street call, because Street reads the formation prefabs from the
		// list.
		Formations();
		// The template is built like the live pieces and keeps itself as Street. Each live piece
		// below is pointed at this template instead.
		GameObject street = Prefab("Street", new Vector3(100, 0.1f, 24));
		Street(street);
		// x = 0, 100, 200, 300, 400 gives five pieces, each 100 long, laid edge to edge from x -50
		// to 450.
		for (int x = 0; x < 500; x += 100)
			Street(Make("Street", null, new Vector3(x, 0, 0), new Vector3(100, 0.1f, 24))).Street = street;
		// Engine.Load awakens the objects this builder leaves live, so the prefabs must leave the
		// live set before Game returns.
		foreach (GameObject prefab in prefabs)
			Engine.Prefab(prefab);
		prefabs.Clear();
	}

	// Each street piece recycles itself and places one of the formation prefabs, which go to the spawner's fields of their names.
	static StreetScroller Street(GameObject piece)
	{
		StreetScroller scroller = piece.AddComponent<StreetScroller>();
		scroller.Street = piece;
		scroller.Max_distance = 150;
		ObstacleSpawner spawner = piece.AddComponent<ObstacleSpawner>();
		foreach (GameObject prefab in prefabs)
			typeof(ObstacleSpawner).GetField(prefab.name)?.SetValue(spawner, prefab);
		return scroller;
	}

	static void Formations()
	{
		GameObject circle = Formation("Circular_minefield");
		// Eight mines at 45 degree steps on a ring of radius 6; for example, 45 degrees gives
		// (4.2, 4.2).
		for (int angle = 0; angle < 360; angle += 45)
			Mine(circle, 6 * (float)System.Math.Cos(angle * System.Math.PI / 180), 6 * (float)System.Math.Sin(angle * System.Math.PI / 180));
		GameObject loose = Formation("Loose_Pillar_field");
		Pillar(loose, -15, -8);
		Pillar(loose, 0, 3);
		Pillar(loose, 15, -4);
		GameObject staggered = Formation("Staggered_Pillar_field");
		for (int i = 0; i < 4; i++)
			Pillar(staggered, 12 * i - 18, i % 2 == 0 ? -6 : 6);
		// Mine returns its formation, so the calls nest: mines go at (-10, -6), then (-10, 6),
		// then (10, -3).
		GameObject health = Mine(Mine(Mine(Formation("Mine_field_with_health"), -10, -6), -10, 6), 10, -3);
		Make("Medkit", health, new Vector3(0, 0.5f, 0), Vector3.one).AddComponent<Collider>().gameObject.AddComponent<Medkit>().Health_sound = new AudioClip { name = "Health" };
		GameObject walls = Formation("Outer_walls");
		Obstacle(walls, new Vector3(0, 1.5f, -11), new Vector3(40, 3, 1));
		Obstacle(walls, new Vector3(0, 1.5f, 11), new Vector3(40, 3, 1));
		GameObject wall = Formation("Center_wall");
		Obstacle(wall, new Vector3(0, 1.5f, 0), new Vector3(20, 3, 4));
		GameObject arrow = Formation("Spinner_arrow_formation");
		foreach (Vector3 place in new[] { new Vector3(10, 1, 0), new Vector3(0, 1, -6), new Vector3(0, 1, 6) })
			Obstacle(arrow, place, new Vector3(1, 2, 8)).AddComponent<Rotate>().rotatespeed = 90;
		GameObject slider = Formation("slider");
		Obstacle(slider, new Vector3(0, 1.5f, 0), new Vector3(3, 3, 6)).AddComponent<Slide_slider>().speed = 10;
		GameObject shield = Archway(Formation("Spinner_archway_with_shield"), 0);
		Obstacle(shield, new Vector3(0, 1, 0), new Vector3(1, 2, 10)).AddComponent<Rotate_spinner>();
		Make("Shield", shield, new Vector3(-10, 0.5f, 0), Vector3.one).AddComponent<Collider>().gameObject.AddComponent<Shield>().Shield_sound = new AudioClip { name = "Shield" };
		Archway(Formation("Archway"), 0);
		Archway(Archway(Formation("Double_Archway"), -10), 10);
		Arm(Formation("Swinging_arm"));
		Mine(Mine(Archway(Formation("Mined_Archway"), 0), -8, -4), 8, 4);
		Mine(Mine(Arm(Formation("Mined_swinging_arm")), 10, -6), 10, 6);
	}

	/// <summary>
	/// SetParent keeps local values, and the local position and scale are set after it. So both are
	/// relative to the parent, or to the world when parent is null.
	/// </summary>
	static GameObject Make(string name, GameObject parent, Vector3 position, Vector3 scale)
	{
		GameObject made = new GameObject(name);
		if (parent != null)
			made.transform.SetParent(parent.transform, false);
		made.transform.localPosition = position;
		made.transform.localScale = scale;
		return made;
	}

	static GameObject Prefab(string name, Vector3 scale)
	{
		GameObject prefab = Make(name, null, new Vector3(0, 0, 0), scale);
		prefabs.Add(prefab);
		return prefab;
	}

	static GameObject Formation(string name)
	{
		GameObject formation = Prefab(name, Vector3.one);
		formation.AddComponent<DespawnBehindCar>().Max_distance = 150;
		return formation;
	}

	static GameObject Obstacle(GameObject formation, Vector3 position, Vector3 scale)
	{
		GameObject obstacle = Make("Obstacle", formation, position, scale);
		obstacle.AddComponent<Collider>();
		Collide_Damage damage = obstacle.AddComponent<Collide_Damage>();
		damage.slowspeed = 500;
		damage.Crash_sound = Crash_sound;
		obstacle.AddComponent<DespawnBehindCar>().Max_distance = 150;
		obstacle.AddComponent<ExplosionDestroyer>();
		return obstacle;
	}

	static void Pillar(GameObject formation, float x, float z)
	{
		Obstacle(formation, new Vector3(x, 0, z), new Vector3(2, 1, 2)).AddComponent<RandomHeightScaler>();
	}

	static GameObject Mine(GameObject formation, float x, float z)
	{
		// Size 1 centered at y 0.5, so the mine rests on y 0.
		Obstacle(formation, new Vector3(x, 0.5f, z), Vector3.one).name = "Mine";
		return formation;
	}

	static GameObject Archway(GameObject formation, float x)
	{
		// The posts, 14 tall, span y 0 to 14 at z -9 and 9. The beam spans y 14 to 16 and z -10 to
		// 10, leaving an opening from z -8 to 8 beneath it.
		Obstacle(formation, new Vector3(x, 7, -9), new Vector3(2, 14, 2));
		Obstacle(formation, new Vector3(x, 7, 9), new Vector3(2, 14, 2));
		Obstacle(formation, new Vector3(x, 15, 0), new Vector3(2, 2, 20));
		return formation;
	}

	static GameObject Arm(GameObject formation)
	{
		Obstacle(formation, new Vector3(0, 1, 0), new Vector3(2, 2, 16)).AddComponent<Rotate_swinging_arm>();
		return formation;
	}
}
