/*
 * Each test builds a small scene in the static engine and drives its scripts through Engine.Step
 * frames of 0.125 s and trigger messages sent by name. It then checks labels, the loaded scene,
 * transforms, mesh vertices and component state. The constructor's Engine.Reset isolates the
 * tests, since objects, assets, labels, click and time are all static. It then adds a player
 * tagged Player with a Collider2D and a Collider for the 2D and 3D trigger messages. Static fields
 * of the scripts themselves, such as camZoom.zoom, are outside that reset.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's scene is static: one class, so the tests run one at a time, each from an empty scene.
public class JobTests
{
	GameObject player;
	Collider2D player2D;
	Collider player3D;

	public JobTests()
	{
		Engine.Reset();
		player = new GameObject("Player") { tag = "Player" };
		player2D = player.AddComponent<Collider2D>();
		player3D = player.AddComponent<Collider>();
	}

	/// <summary>
	/// 0.125 is a power of two, so time sums such as 0.625 or 2.125 are exact floats and the timing
	/// tests land on exact frame boundaries.
	/// </summary>
	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Step(0.125F);
	}

	static GameObject MainCamera()
	{
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>
	/// Every wave starts from the one vertex (1, 2, 3), whose coordinates sum to the 6 that the
	/// expected offsets add to the phase.
	/// </summary>
	static MeshFilter Wave<T>() where T : MonoBehaviour, new()
	{
		GameObject wave = new GameObject("Wave");
		wave.AddComponent<T>();
		MeshFilter filter = wave.AddComponent<MeshFilter>();
		filter.sharedMesh = new Mesh { vertices = new[] { new Vector3(1, 2, 3) } };
		return filter;
	}

	static trigger_bonus Pickup()
	{
		GameObject pickup = new GameObject("Pickup");
		pickup.AddComponent<SpriteRenderer>();
		pickup.AddComponent<Collider2D>();
		pickup.AddComponent<Animator>();
		pickup.AddComponent<AudioSource>().clip = new AudioClip();
		return pickup.AddComponent<trigger_bonus>();
	}

	[Fact]
	public void FpsHudReadsZeroUntilTheIntervalEndsAndMenuLoadsSceneZero()
	{
		new GameObject("HUD").AddComponent<GUI_fps_loadScene>();
		Frames(5);
		// labels is cleared before each OnGUI pass, so Single also checks that exactly one label
		// is drawn per frame.
		Assert.Equal("0", Engine.labels.Single());
		Frames(1);
		// Started at 0.125 s: 6 frames over 0.625 s.
		Assert.Equal("10", Engine.labels.Single());
		// Setting scene 4 first keeps the reset value 0 from passing the check below without a
		// click.
		SceneManager.LoadScene(4);
		Engine.click = new Vector2(10, 10);
		Frames(1);
		Assert.Equal(0, Engine.loadedScene);
	}

	[Fact]
	public void LevelSelectLoadsEachBuildIndex()
	{
		GUI_fps_loadScene hud = new GameObject("HUD").AddComponent<GUI_fps_loadScene>();
		Action[] buttons = { hud.loadMenu, hud.loadScene1, hud.loadScene2, hud.loadScene3, hud.loadScene4, hud.loadScene5, hud.loadScene6, hud.loadScene7 };
		// Counting down makes every press change the scene; pressing loadMenu first would expect
		// 0, the value Engine.Reset already left.
		for (int i = buttons.Length - 1; i >= 0; i--)
		{
			buttons[i]();
			Assert.Equal(i, Engine.loadedScene);
		}
	}

	[Fact]
	public void ReloadHudShowsFpsAndLoadsSceneZero()
	{
		new GameObject("HUD").AddComponent<GUI_fps_toMenu>();
		Frames(6);
		Assert.Equal("10", Engine.labels.Single());
		SceneManager.LoadScene(4);
		Engine.click = new Vector2(70, 10);
		Frames(1);
		Assert.Equal(0, Engine.loadedScene);
	}

	[Fact]
	public void XZWaveMovesXAndZFromTheStoredVertices()
	{
		MeshFilter filter = Wave<SinusCurveModifier>();
		Frames(3);
		// Frames(3) leaves Time.time at 0.375; the expectation adds one offset to the stored
		// vertex, so a wave that piled each frame's offset onto the last would fail.
		float offset = MathF.Sin(Time.time + 6) * 10;
		Assert.Equal(new Vector3(1 + offset, 2, 3 + offset), filter.mesh.vertices[0]);
	}

	[Fact]
	public void RandomWavePicksItsRangesAndLeavesTheSharedMeshAlone()
	{
		MeshFilter filter = Wave<SinusCurveModifierRandom>();
		// Captured before any frame: after the first read of filter.mesh, sharedMesh points to the
		// filter's copy, so only this reference still shows the original vertex.
		Mesh shared = filter.sharedMesh;
		Frames(2);
		SinusCurveModifierRandom wave = filter.GetComponent<SinusCurveModifierRandom>();
		Assert.InRange(wave.scale, 0.2F, 0.5F);
		Assert.InRange(wave.speed, 0.1F, 0.3F);
		// The phase adds the vertex's own coordinates in the script's order.
		float offset = MathF.Sin(Time.time * wave.speed + 1 + 2 + 3) * wave.scale;
		Assert.Equal(new Vector3(1 + offset, 2, 3 + offset), filter.mesh.vertices[0]);
		Assert.Equal(new Vector3(1, 2, 3), shared.vertices[0]);
	}

	[Fact]
	public void YWaveMovesOnlyY()
	{
		MeshFilter filter = Wave<SinusCurveModifier_Y>();
		Frames(3);
		Assert.Equal(new Vector3(1, 2 + MathF.Sin(Time.time + 6) * 10, 3), filter.mesh.vertices[0]);
	}

	[Fact]
	public void SmoothFollowDampsXAndYTowardTheTargetAndTurnsTheCamera()
	{
		player.transform.position = new Vector3(4, 6, 0);
		GameObject cam = new GameObject("Camera");
		cam.transform.position = new Vector3(0, 0, -10);
		SmoothFollow2D follow = new GameObject("Rig").AddComponent<SmoothFollow2D>();
		follow.cam = cam;
		follow.target = player.transform;
		Frames(1);
		Vector3 first = follow.transform.position;
		Assert.InRange(first.x, 0.1F, 3.9F);
		// From rest at 0, one SmoothDamp step returns the target times one common factor, so y / x
		// = 6 / 4 when both axes use the same smooth time.
		Assert.Equal(first.x * 1.5F, first.y, 4);
		Frames(40);
		Assert.Equal(4, follow.transform.position.x, 3);
		Assert.Equal(6, follow.transform.position.y, 3);
		// The camera at (0, 0, -10) looking at a point with x 4 and z 0 gets d = (4, y, 10), so
		// LookAt gives yaw atan2(4, 10), about 21.8 degrees.
		Assert.Equal(MathF.Atan2(4, 10) * 180 / MathF.PI, cam.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void FollowModAimsYBelowTheTargetByAThirdOfThePlayer()
	{
		player.transform.position = new Vector3(0, 6, 0);
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(4, 9, 0);
		SmoothFollow2Dmod follow = new GameObject("Rig").AddComponent<SmoothFollow2Dmod>();
		follow.cam = new GameObject("Camera");
		follow.target = target.transform;
		follow.player = player.transform;
		Frames(40);
		Assert.Equal(4, follow.transform.position.x, 3);
		// 7 = 9 - 6 / 3: the target's y less a third of the player's y.
		Assert.Equal(7, follow.transform.position.y, 3);
	}

	[Fact]
	public void CamZoomEasesFieldOfViewOrOrthographicSizeTowardTheSharedZoom()
	{
		camZoom zoom = MainCamera().AddComponent<camZoom>();
		zoom.perspectiv = true;
		Frames(1);
		// Engine.Reset leaves the static zoom alone, so the test expects the first frame to set it
		// to 60, the default fieldOfView, because perspectiv is true.
		Assert.Equal(60, camZoom.zoom);
		camZoom.zoom = 40;
		Frames(1);
		// 57.5 = 60 + (40 - 60) * 0.125: one frame closes an eighth of the gap, the deltaTime of
		// these frames.
		Assert.Equal(57.5F, Camera.main.fieldOfView, 4);
		zoom.perspectiv = false;
		camZoom.zoom = 1;
		Frames(1);
		// 5 + (1 - 5) * 0.125 = 4.5, while fieldOfView stays at 57.5 once perspectiv is off.
		Assert.Equal(4.5F, Camera.main.orthographicSize, 4);
		Assert.Equal(57.5F, Camera.main.fieldOfView, 4);
	}

	[Fact]
	public void ZoomZoneSetsZoomForAPlayerAndRestoresItOnLeaving()
	{
		MainCamera().AddComponent<camZoom>();
		GameObject zone = new GameObject("Zone");
		zone.AddComponent<trigger_camZoom>().view_size = 13;
		// Start runs in object order, so the camera's camZoom sets zoom to 5 before the zone's
		// Start in the same frame; one later frame then gives 5 + (13 - 5) * 0.125 = 6.
		Frames(1);
		Engine.Send(zone, "OnTriggerEnter2D", player2D);
		Assert.Equal(13, camZoom.zoom);
		Frames(1);
		Assert.Equal(6, Camera.main.orthographicSize, 4);
		Engine.Send(zone, "OnTriggerExit2D", player2D);
		// Leaving restores 5, the value zoom had when the zone started.
		Assert.Equal(5, camZoom.zoom);
	}

	[Fact]
	public void CamZoomSizeEasesOrthographicSizeTowardItsZoom()
	{
		MainCamera().AddComponent<camZoomSize>();
		Frames(1);
		Assert.Equal(5, camZoomSize.zoom);
		camZoomSize.zoom = 1;
		Frames(1);
		Assert.Equal(4.5F, Camera.main.orthographicSize, 4);
	}

	[Fact]
	public void LookAtTurnsTowardThePlayer()
	{
		player.transform.position = new Vector3(3, 0, 3);
		lookAt look = new GameObject("Turret").AddComponent<lookAt>();
		look.player = player.transform;
		Frames(1);
		Assert.Equal(45, look.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void BonusWithAnimationPlaysItFiresOnceAndIsDestroyedAfterItsDuration()
	{
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		trigger_bonus bonus = Pickup();
		bonus.playAnimation = true;
		Frames(1);
		Engine.Send(bonus.gameObject, "OnTriggerEnter2D", player2D);
		Assert.Equal("explo_on", bonus.GetComponent<Animator>().state);
		Assert.Equal(-1000, bonus.GetComponent<Collider2D>().offset.y);
		Assert.True(bonus.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal("enter", log.ToString().Trim());
		// The trigger came at 0.125 s; the pickup is expected to be present at 1.0 s and gone in
		// the eighth frame after the trigger, at 1.125 s.
		Frames(7);
		Assert.NotNull(GameObject.Find("Pickup"));
		Frames(1);
		Assert.Null(GameObject.Find("Pickup"));
	}

	[Fact]
	public void BonusWithSoundOnlyPlaysItAndHidesTheSprite()
	{
		trigger_bonus bonus = Pickup();
		bonus.playSound = true;
		Frames(1);
		Engine.Send(bonus.gameObject, "OnTriggerEnter2D", player2D);
		Assert.True(bonus.GetComponent<AudioSource>().isPlaying);
		Assert.False(bonus.GetComponent<SpriteRenderer>().enabled);
		Frames(20);
		Assert.NotNull(GameObject.Find("Pickup"));
	}

	[Fact]
	public void BonusWithParticlePlacesTheTurnedCloneAndRemovesItAfterTwoSeconds()
	{
		trigger_bonus bonus = Pickup();
		bonus.playParticle = true;
		bonus.particleName = "Sparks";
		bonus.transform.position = new Vector3(2, 1, 0);
		bonus.transform.eulerAngles = new Vector3(0, 90, 0);
		Engine.assets["Sparks"] = new GameObject("Sparks");
		Frames(1);
		Engine.Send(bonus.gameObject, "OnTriggerEnter2D", player2D);
		// Instantiate copies the prefab's transform, which sits at the origin, so the position and
		// yaw checked below have to come from the pickup.
		GameObject clone = GameObject.Find("Sparks(Clone)");
		Assert.Equal(new Vector3(2, 1, 0), clone.transform.position);
		Assert.Equal(90, clone.transform.eulerAngles.y);
		Assert.False(bonus.GetComponent<SpriteRenderer>().enabled);
		Frames(15);
		Assert.NotNull(GameObject.Find("Sparks(Clone)"));
		// The trigger came at 0.125 s; 15 more frames reach 2.0 s and the 16th reaches 2.125 s,
		// exactly two seconds after it.
		Frames(1);
		Assert.Null(GameObject.Find("Sparks(Clone)"));
		bonus.playAnimation = true;
		bonus.GetComponent<SpriteRenderer>().enabled = true;
		// The engine runs each behaviour's Start only once, in its first frame, so the test calls
		// it directly before triggering the same pickup again.
		bonus.Start();
		Engine.Send(bonus.gameObject, "OnTriggerEnter2D", player2D);
		Frames(8);
		Assert.False(bonus.GetComponent<SpriteRenderer>().enabled);
		Frames(16);
		Assert.Null(GameObject.Find("Sparks(Clone)"));
		Assert.Null(GameObject.Find("Pickup"));
	}

	[Fact]
	public void ShrinkZoneStepsThePlayersHeightTowardSmalest()
	{
		trigger_smaler shrink = new GameObject("Zone").AddComponent<trigger_smaler>();
		shrink.player = player;
		shrink.smalest = 0.8F;
		Engine.Send(shrink.gameObject, "OnTriggerStay", player3D);
		// One stay lowers y from 1 by 0.05 toward smalest 0.8.
		Assert.Equal(new Vector3(1, 0.95F, 1), player.transform.localScale);
		player.transform.localScale = new Vector3(1, 0.5F, 1);
		Engine.Send(shrink.gameObject, "OnTriggerStay", player3D);
		// Below smalest the step goes the other way: 0.5 + 0.05 = 0.55.
		Assert.Equal(0.55F, player.transform.localScale.y, 4);
	}

	[Fact]
	public void SceneExitLoadsItsScene()
	{
		new GameObject("Exit").AddComponent<trigger_toScene>().toSceneNo = 3;
		// No frame is stepped: Send calls OnTriggerEnter directly on the live object.
		Engine.Send(GameObject.Find("Exit"), "OnTriggerEnter", player3D);
		Assert.Equal(3, Engine.loadedScene);
	}

	[Fact]
	public void TriggersIgnoreOtherTags()
	{
		// Every check below expects the value it had before any trigger, since the player is no
		// longer tagged Player.
		player.tag = "Enemy";
		MainCamera().AddComponent<camZoom>();
		GameObject zone = new GameObject("Zone");
		zone.AddComponent<trigger_camZoom>().view_size = 13;
		trigger_bonus bonus = Pickup();
		bonus.playAnimation = true;
		trigger_smaler shrink = new GameObject("Shrink").AddComponent<trigger_smaler>();
		shrink.player = player;
		new GameObject("Exit").AddComponent<trigger_toScene>().toSceneNo = 3;
		Frames(1);
		Engine.Send(zone, "OnTriggerEnter2D", player2D);
		Engine.Send(bonus.gameObject, "OnTriggerEnter2D", player2D);
		Engine.Send(shrink.gameObject, "OnTriggerStay", player3D);
		Engine.Send(GameObject.Find("Exit"), "OnTriggerEnter", player3D);
		Assert.Equal(5, camZoom.zoom);
		Assert.Null(bonus.GetComponent<Animator>().state);
		Assert.Equal(1, player.transform.localScale.y);
		Assert.Equal(0, Engine.loadedScene);
	}
}
