// The start: plays the engine's part, building the scene and running one frame for each line of standard input.
using System.Linq;
using UnityEngine;

public class Program
{
	// Builds the scene: the ship with its three launchers, the targets ahead, the indicators and the camera.
	public static void Build()
	{
		Engine.Clear();
		GameObject ship = new GameObject("ship");
		ship.AddComponent<Collider>();
		MissileLauncher1 tube = Launcher<MissileLauncher1>(ship, -10);
		tube.projectile = Shot<ExplosionShip>();
		tube.svet = new GameObject("svet").AddComponent<Light>();
		Launcher<MissileLauncher>(ship, 0).projectile = Shot<ExplosionTorped>();
		Launcher<MissileLauncher2>(ship, 10).projectile = Shot<Explosion>();
		// Two ships abreast ahead of the tube, so that one torpedo can hit both; one ahead of each other launcher.
		foreach (float x in new[] { -10.6f, -9.4f, 0, 10 })
		{
			GameObject target = new GameObject("target");
			target.transform.position = new Vector3(x, 0, 30);
			target.AddComponent<Collider>();
			target.AddComponent<Rigidbody>().mass = 100000;
		}
		Indicator<Pusk>();
		Indicator<Torpedirovano>();
		Indicator<Bonus>();
		Indicator<Konec>();
		GameObject camera = new GameObject("camera");
		camera.AddComponent<Crosshair>();
		camera.AddComponent<SVET>();
		// The art is not in the repo: each texture is a blank placeholder named after its owner and field.
		foreach (Component part in Object.FindObjectsOfType<Component>())
			foreach (var field in part.GetType().GetFields().Where(f => f.FieldType == typeof(Texture2D)))
				field.SetValue(part, new Texture2D(32, 32) { name = part.GetType().Name + " " + field.Name });
	}

	static T Launcher<T>(GameObject ship, float x) where T : Component, new()
	{
		GameObject launcher = new GameObject(typeof(T).Name);
		launcher.transform.parent = ship.transform;
		launcher.transform.position = new Vector3(x, 0, 0);
		return launcher.AddComponent<T>();
	}

	static Rigidbody Shot<T>() where T : Component, new()
	{
		GameObject explosion = Prefab(typeof(T).Name);
		explosion.AddComponent<ParticleEmitter>();
		explosion.AddComponent<T>();
		GameObject projectile = Prefab("projectile");
		projectile.AddComponent<Collider>();
		projectile.AddComponent<Projectile>().explosion = explosion;
		return projectile.AddComponent<Rigidbody>();
	}

	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		Engine.scene.Remove(prefab);
		return prefab;
	}

	static void Indicator<T>() where T : Component, new()
	{
		GameObject indicator = new GameObject(typeof(T).Name);
		indicator.AddComponent<Renderer>();
		indicator.AddComponent<T>();
	}

	public static void Main()
	{
		Build();
		MissileLauncher1 tube = Object.FindObjectsOfType<MissileLauncher1>()[0];
		MissileLauncher launcher = Object.FindObjectsOfType<MissileLauncher>()[0];
		string line;
		for (int frame = 1; (line = System.Console.ReadLine()) != null; frame++)
		{
			Engine.Frame(line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries));
			var shown = Object.FindObjectsOfType<Renderer>().Select(r => r.material.mainTexture ? r.material.mainTexture.name : r.gameObject.name + " -");
			System.Console.WriteLine(frame + " torpedoes " + MissileLauncher1.P + " missiles " + launcher.P + " hits " + ExplosionShip.K
				+ " light " + (tube.svet.enabled ? "on" : "off") + " cursor " + (Screen.showCursor ? "shown" : "hidden")
				+ " | " + string.Join(" | ", shown.Concat(GUI.drawn)) + " | objects " + Engine.scene.Count);
			if (Application.quitting)
			{
				System.Console.WriteLine("quit");
				return;
			}
		}
	}
}
