/*
 * Each test builds a fresh scene with Example.Build, steps it with Engine.Frame and
 * Engine.Trigger, and asserts on fields the scripts set. Objects, coroutines and Time.time from
 * earlier tests stay in the static engine, so later frames also run their scripts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: all tests stay in this class, so none run in parallel.
public class ScriptsTest
{
	[Fact]
	public void PaintsEveryMaterialAndLeavesAnObjectWithoutRenderersAlone()
	{
		var (paint, _, _, _, _) = Example.Build();
		// A paint script on a bare object: the frame must pass with no renderers to paint.
		new GameObject().AddComponent<ChangeMeshRendererMaterials>();
		Engine.Frame(1);
		Assert.All(paint.gameObject.GetComponents<Renderer>().SelectMany(r => r.materials), m => Assert.Equal(paint.color, m.color));
	}

	[Fact]
	public void FindsTheAgentOrNullWhereThereIsNone()
	{
		var (_, look, _, _, _) = Example.Build();
		var none = new GameObject().AddComponent<GetNavMesh>();
		// Set beforehand, so the null below shows that the frame overwrote it.
		none.nma = new NavMeshAgent();
		Engine.Frame(1);
		Assert.Same(look.GetComponent<NavMeshAgent>(), look.nma);
		Assert.Null(none.nma);
	}

	[Fact]
	public void LightbarRunsItsCycleAndWrapsUntilHSwitchesItOff()
	{
		// The pattern of frame 1 returns at frame 13, twelve frames or 0.6 s on, and the second H
		// at frame 15 turns all five off.
		Assert.Equal("11001 00001 11001 00001 00111 00001 00111 00001 00001 00001 00001 00001 11001 00001 00000", Example.Lightbar(Example.Build().Item3));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void CirclesAimsAdvancesAndWrapsButNotOnOtherTags(bool destroy)
	{
		var (_, _, _, circles, walk) = Example.Build();
		Engine.Frame(1);
		Assert.Equal(new Vector3(0, 0, 2), circles.rigidbody.velocity);
		circles.destroy = destroy;
		Engine.Trigger(circles, circles.waypoint[0].transform);
		Engine.Trigger(circles, circles.waypoint[1].transform);
		// A lower-case marker of the walker leaves the index at 2.
		Engine.Trigger(circles, walk.waypoints[0]);
		Assert.Equal(2, circles.currentWaypoint);
		Engine.Trigger(circles, circles.waypoint[2].transform);
		Assert.Equal((0, 2, !destroy), (circles.currentWaypoint, circles.previousWaypoint, Engine.scene.Contains(circles.gameObject)));
	}

	[Fact]
	public void WalkerMovesTurnsAtAWaypointAndIgnoresTheNextForASecondAndWraps()
	{
		var (_, _, _, circles, walk) = Example.Build();
		Engine.Frame(2);
		Assert.Equal(walk.waypoints[0].position, walk.transform.position);
		Engine.Trigger(walk, walk.waypoints[0]);
		Engine.Frame(0.5f);
		// Half a second after turning, this trigger is ignored, as is the capitalised marker after
		// 1.1 s; forward (1,0,0) points from (0,4) to (4,4).
		Engine.Trigger(walk, walk.waypoints[1]);
		Engine.Frame(0.6f);
		Engine.Trigger(walk, circles.waypoint[1].transform);
		Assert.Equal((1, new Vector3(1, 0, 0)), (walk.currentWaypoint, walk.transform.forward));
		Engine.Trigger(walk, walk.waypoints[1]);
		Engine.Frame(1);
		Engine.Trigger(walk, walk.waypoints[2]);
		Assert.Equal(0, walk.currentWaypoint);
	}
}
