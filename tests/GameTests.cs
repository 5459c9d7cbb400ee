// Tests: one for each job of the game, played through the example's scene and the stand-in's frame loop, then the branches the jobs rest on.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts on a freshly built scene; the
	/// two counters are static and would otherwise carry over from the test before.
	/// </summary>
	public GameTests()
	{
		ExplosionShip.K = 0;
		MissileLauncher1.P = 10;
		Program.Build();
	}

	/// <summary>
	/// The same buttons are held for every frame, and GetButtonDown compares each frame with the
	/// one before, so holding Fire1 for several frames counts as a single press.
	/// </summary>
	static void Play(int frames, params string[] held)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame(held);
	}

	// Presses Fire1 the given times, by default a second apart, so that no torpedo catches the blast of the one before.
	static void Press(int times, int gap = 7)
	{
		// One frame held and then gap frames released, so the next press is a fresh button-down;
		// the default is 1 + 7 = 8 frames of 0.125 s each, one second.
		for (int i = 0; i < times; i++)
		{
			Play(1, "Fire1");
			Play(gap);
		}
	}

	static T Find<T>() where T : Component
	{
		return Object.FindObjectsOfType<T>()[0];
	}

	/// <summary>
	/// The speed must match exactly: the tests count torpedoes at 10, missiles at 20 and shells at
	/// 2000.
	/// </summary>
	static int Flying(float speed)
	{
		return Object.FindObjectsOfType<Rigidbody>().Count(b => b.velocity.z == speed);
	}

	static string Shown<T>() where T : Component
	{
		return Find<T>().GetComponent<Renderer>().material.mainTexture.name;
	}

	// Fixes the rolls on the first seed whose missile roll is wanted.
	static void Roll(System.Func<int, bool> wanted)
	{
		// The search draws from Range(1, 100), which gives 1 to 99, on seeds 1, 2 and so on; the
		// winning seed is then set again, so the sequence replays from that roll.
		int seed = 0;
		do
			Random.InitState(++seed);
		while (!wanted(Random.Range(1, 100)));
		Random.InitState(seed);
	}

	[Fact]
	public void TorpedoTubeFiresAlongItsFacingAndRefillsAfterTenHits()
	{
		Play(1, "Fire1");
		Assert.Single(Object.FindObjectsOfType<Rigidbody>(), b => b.velocity.Equals(new Vector3(0, 0, 10)) && b.transform.position.x == -10);
		Assert.Equal(9, MissileLauncher1.P);
		// The first press's second ends here; after four more presses, 24 frames (3 s at 10 per
		// second) carry the torpedoes the 30 units to the two targets abreast, so 5 torpedoes make
		// 10 hits.
		Play(7);
		Press(4);
		Play(24);
		Assert.Equal(10, ExplosionShip.K);
		Press(1);
		Assert.Equal(10, MissileLauncher1.P);
		Assert.Equal(0, ExplosionShip.K);
		Play(1, "Escape");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void EmptyTubeFiresNothingUntilTenHitsRefillIt()
	{
		// A gap of one frame is enough to release the button, so ten quick presses empty the tube.
		Press(10, 1);
		Assert.Equal(0, MissileLauncher1.P);
		Assert.False(Find<MissileLauncher1>().svet.enabled);
		ExplosionShip.K = 9;
		int torpedoes = Flying(10);
		Press(1, 1);
		Assert.Equal(0, MissileLauncher1.P);
		Assert.Equal(torpedoes, Flying(10));
		ExplosionShip.K = 10;
		Play(1, "Fire1");
		Assert.Equal(10, MissileLauncher1.P);
		Assert.Equal(0, ExplosionShip.K);
		Assert.Equal(torpedoes + 1, Flying(10));
		Assert.True(Find<MissileLauncher1>().svet.enabled);
	}

	[Fact]
	public void MissileFiresOnARollUnder65AndFliesPastItsOwnShip()
	{
		Roll(roll => roll < 65);
		Play(1, "Fire1");
		Assert.Equal(10, Find<MissileLauncher>().P);
		Assert.Equal(1, Flying(20));
		Play(12);
		// z 29 is the near surface of the unit-round target at z 30 straight ahead.
		Assert.Equal(29, Assert.Single(Object.FindObjectsOfType<ExplosionTorped>()).transform.position.z, 3);
	}

	[Fact]
	public void MissileRollOf65FiresNothing()
	{
		Roll(roll => roll == 65);
		Play(1, "Fire1");
		Assert.Equal(11, Find<MissileLauncher>().P);
		Assert.Equal(0, Flying(20));
	}

	[Fact]
	public void GunSpendsARoundEachFrameAndFiresEveryThird()
	{
		Play(6, "Fire1");
		// Six held frames spend rounds 600 down to 594 and fire two shells.
		Assert.Equal(594, Find<MissileLauncher2>().P);
		Assert.Equal(2, Object.FindObjectsOfType<Explosion>().Length);
		Assert.Contains("(500, 680, 622, 20) Патроны :594", GUI.drawn);
		Play(1, "Fire3");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void GunWithNoRoundsFiresNothing()
	{
		Find<MissileLauncher2>().P = -1;
		Play(3, "Fire1");
		Assert.Equal(0, Find<MissileLauncher2>().P);
		Assert.Empty(Object.FindObjectsOfType<Explosion>());
	}

	[Fact]
	public void ShellExplodesAtTheContactTurnedToItsNormalAndLeaves()
	{
		Play(3, "Fire1");
		Transform explosion = Find<Explosion>().transform;
		Assert.Equal(29, explosion.position.z, 3);
		// The explosion's up points along -z, the normal on the near side of the target it struck.
		Assert.Equal(-1, (explosion.rotation * Vector3.up).z, 3);
		Assert.Equal(0, Flying(2000));
	}

	[Fact]
	public void ExplosionsPushNearBodiesEmitHalfASecondAndGoAfterOne()
	{
		Rigidbody[] shots = { Find<MissileLauncher1>().projectile, Find<MissileLauncher>().projectile, Find<MissileLauncher2>().projectile };
		Rigidbody[] bodies = new Rigidbody[9];
		for (int i = 0; i < 9; i++)
		{
			// Each explosion gets its own group at x 100, 200 and 300, with bodies 1, 3 and 5
			// units in front of it.
			Vector3 at = new Vector3(100 * (i / 3 + 1), 0, 0);
			if (i % 3 == 0)
				Object.Instantiate(shots[i / 3].GetComponent<Projectile>().explosion, at, Quaternion.identity);
			GameObject body = new GameObject("body");
			body.transform.position = at + new Vector3(0, 0, 1 + 2 * (i % 3));
			body.AddComponent<Collider>();
			bodies[i] = body.AddComponent<Rigidbody>();
		}
		Play(4);
		Assert.Equal(1, ExplosionShip.K);
		for (int i = 0; i < 9; i += 3)
		{
			Assert.True(bodies[i].velocity.z > bodies[i + 1].velocity.z && bodies[i + 1].velocity.z > 0);
			Assert.Equal(0, bodies[i + 2].velocity.z);
		}
		Assert.All(Object.FindObjectsOfType<ParticleEmitter>(), p => Assert.True(p.emit));
		Play(1);
		Assert.All(Object.FindObjectsOfType<ParticleEmitter>(), p => Assert.False(p.emit));
		// Start ran at time 0, so after 8 frames the clock stands at 1 s and the explosions are
		// still there; the 9th frame removes them.
		Play(3);
		Assert.Equal(3, Object.FindObjectsOfType<ParticleEmitter>().Length);
		Play(1);
		Assert.Empty(Object.FindObjectsOfType<ParticleEmitter>());
	}

	[Fact]
	public void IndicatorsShowPressesHitsBonusAndGameOver()
	{
		Press(3);
		Assert.Equal("Pusk Texture3", Shown<Pusk>());
		Play(24);
		Assert.Equal("Torpedirovano Texture6", Shown<Torpedirovano>());
		Assert.Equal("Bonus Texture0", Shown<Bonus>());
		Press(2);
		Play(24);
		Assert.Equal("Bonus Texture1", Shown<Bonus>());
		Assert.Equal("Konec Texture0", Shown<Konec>());
		Press(1);
		Assert.Equal("Pusk Texture1", Shown<Pusk>());
		Press(10, 1);
		Assert.Equal("Konec Texture1", Shown<Konec>());
	}

	[Fact]
	public void CrosshairIsDrawnAtTheScreenCentreAndTheCursorHidden()
	{
		Play(1);
		// (1024 - 32) / 2 = 496 and (768 - 32) / 2 = 368 put the 32-pixel crosshair at the centre
		// of the screen.
		Assert.Contains("(496, 368, 32, 32) Crosshair crosshairTexture", GUI.drawn);
		Assert.False(Screen.showCursor);
	}
}
