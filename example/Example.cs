/*
 * Builds one scene in which each script gets its own GameObject, along with the components and
 * settings it reads. It then drives that scene through Engine, using frames for time and key
 * presses and explicit triggers for arrivals. Build returns all five scripts as a tuple, so Main
 * and the tests start from the same setup. Markers places three tagged collider objects four units
 * apart.
 */
using UnityEngine;

// The start: one scene with each script of src/ on its own object; prints what each did.
public static class Example
{
	public static (ChangeMeshRendererMaterials, GetNavMesh, PoliceLights, RunCircles2, RunWaypoints) Build()
	{
		var paint = Add<ChangeMeshRendererMaterials>();
		paint.gameObject.AddComponent<MeshRenderer>().materials = [new(), new()];
		paint.gameObject.AddComponent<SkinnedMeshRenderer>().materials = [new()];
		paint.color = new Color(1, 0.5f, 0);
		var look = Add<GetNavMesh>();
		look.gameObject.AddComponent<NavMeshAgent>();
		var police = Add<PoliceLights>();
		police.gameObject.AddComponent<AudioSource>();
		police.RedLights = [Add<Light>(), Add<Light>()];
		police.BlueLights = [Add<Light>(), Add<Light>()];
		var circles = Add<RunCircles2>();
		circles.gameObject.AddComponent<Rigidbody>();
		circles.speedFactor = 2;
		// Markers is lazy and makes new objects on every enumeration, so it is collected into an
		// array once; the capitalised tag sets these markers apart from the walker's lower-case
		// ones.
		circles.waypoint = [.. Markers("Waypoint").Select(m => m.gameObject)];
		var walk = Add<RunWaypoints>();
		walk.speed = 2;
		walk.waypoints = [.. Markers("waypoint")];
		return (paint, look, police, circles, walk);
	}

	static T Add<T>() where T : Component, new() => new GameObject().AddComponent<T>();

	static IEnumerable<Transform> Markers(string tag) => new[] { (0, 4), (4, 4), (4, 0) }.Select(xz =>
	{
		var marker = Add<Collider>();
		marker.gameObject.tag = tag;
		marker.transform.position = new(xz.Item1, 0, xz.Item2);
		return marker.transform;
	});

	// 15 frames, H down in the first and last: 1 where red, red, blue, blue, siren are on.
	public static string Lightbar(PoliceLights police) => string.Join(" ", Enumerable.Range(1, 15).Select(frame =>
	{
		Engine.Frame(0.05f, frame is 1 or 15 ? [KeyCode.H] : []);
		return string.Concat(police.RedLights.Concat<Behaviour>(police.BlueLights).Append(police.GetComponent<AudioSource>()).Select(part => part.enabled ? 1 : 0));
	}));

	static void Main()
	{
		var (paint, look, police, circles, walk) = Build();
		foreach (var marker in walk.waypoints)
		{
			// Two seconds at speed 2 cover the four units from the origin or between markers, so
			// the walker reaches each marker before its trigger fires.
			Engine.Frame(2);
			Engine.Trigger(walk, marker);
			Console.WriteLine($"walker at {walk.transform.position}: waypoint {walk.currentWaypoint}, heading {walk.transform.forward}");
		}
		Console.WriteLine($"colours: {string.Join(", ", paint.gameObject.GetComponents<Renderer>().SelectMany(r => r.materials).Select(m => m.color))}");
		Console.WriteLine($"agent found: {look.nma == look.GetComponent<NavMeshAgent>()}");
		Console.WriteLine($"lightbar: {Lightbar(police)}");
		circles.destroy = true;
		// The walker's marker goes first to show that a trigger of another tag changes nothing;
		// with destroy set, the wrap after the last marker takes circles out of the scene.
		foreach (var marker in circles.waypoint.Prepend(walk.waypoints[0].gameObject))
		{
			Engine.Trigger(circles, marker.transform);
			Console.WriteLine($"circles enters {marker.tag}: waypoint {circles.currentWaypoint}, velocity {circles.rigidbody.velocity}, in scene {Engine.scene.Contains(circles.gameObject)}");
		}
	}
}
