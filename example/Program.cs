// The start: does the engine's part for one scene of the scripts in src/ and prints what each did.
using System;
using UnityEngine;

// Each step adds 0.02 s, so 50 frames make one second; a script added since the last step gets its
// Start in the next one.
void Frames(int count) { for (int i = 0; i < count; i++) Engine.Step(0.02f); }
string Show(Vector3 v) => $"({v.x:f2}, {v.y:f2}, {v.z:f2})";

// camZoom comes first: trigger_camZoom reads camZoom.zoom in its Start.
GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
camera.AddComponent<Camera>();
// Set before the first frame, so camZoom works on fieldOfView, which starts at 60.
camera.AddComponent<camZoom>().perspectiv = true;
camera.AddComponent<camZoomSize>();
GameObject player = new GameObject("Player") { tag = "Player" };
player.transform.position = new Vector3(4, 6, 0);
// The player carries both collider kinds: the 2D one goes with the OnTriggerEnter2D and
// OnTriggerExit2D messages below, the 3D one with OnTriggerStay and OnTriggerEnter.
Collider2D player2D = player.AddComponent<Collider2D>();
Collider player3D = player.AddComponent<Collider>();

GUI_fps_loadScene hud = new GameObject("HUD").AddComponent<GUI_fps_loadScene>();
// All three waves share this mesh; a filter's first read of mesh gives that filter its own copy,
// so the shared vertices keep these values.
Mesh asset = new Mesh { vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 1) } };
MeshFilter Wave<T>() where T : MonoBehaviour, new()
{
	GameObject wave = new GameObject(typeof(T).Name);
	wave.AddComponent<T>();
	MeshFilter filter = wave.AddComponent<MeshFilter>();
	filter.sharedMesh = asset;
	return filter;
}
MeshFilter[] waves = { Wave<SinusCurveModifier>(), Wave<SinusCurveModifierRandom>(), Wave<SinusCurveModifier_Y>() };

GameObject followCam = new GameObject("Follow Camera");
followCam.transform.position = new Vector3(0, 0, -10);
SmoothFollow2D follow = new GameObject("Rig").AddComponent<SmoothFollow2D>();
follow.cam = followCam;
follow.target = player.transform;
SmoothFollow2Dmod followMod = new GameObject("Rig Mod").AddComponent<SmoothFollow2Dmod>();
followMod.cam = followCam;
followMod.target = followMod.player = player.transform;
lookAt turret = new GameObject("Turret").AddComponent<lookAt>();
turret.player = player.transform;

GameObject zoomZone = new GameObject("Zoom Zone");
zoomZone.AddComponent<trigger_camZoom>().view_size = 40;
trigger_smaler shrink = new GameObject("Shrink Zone").AddComponent<trigger_smaler>();
shrink.player = player;
shrink.smalest = 0.8F;
trigger_toScene exit = new GameObject("Exit").AddComponent<trigger_toScene>();
exit.toSceneNo = 3;

trigger_bonus Pickup(string name)
{
	GameObject pickup = new GameObject(name);
	// The Sparks clone is expected to take this position and yaw, since Instantiate copies the
	// prefab's transform, which sits at the origin.
	pickup.transform.position = new Vector3(2, 1, 0);
	pickup.transform.eulerAngles = new Vector3(0, 90, 0);
	pickup.AddComponent<SpriteRenderer>();
	pickup.AddComponent<Collider2D>();
	pickup.AddComponent<Animator>();
	pickup.AddComponent<AudioSource>().clip = new AudioClip();
	return pickup.AddComponent<trigger_bonus>();
}
trigger_bonus coin = Pickup("Coin"), gem = Pickup("Gem");
coin.playAnimation = coin.playSound = true;
gem.playParticle = true;
gem.particleName = "Sparks";
// The key must equal gem.particleName; the clone is named after the prefab plus (Clone).
Engine.assets["Sparks"] = new GameObject("Sparks"); // blank placeholder prefab

// One second for the fps HUD to measure, and every Start has run before any trigger is sent.
Frames(50);
Console.WriteLine($"fps HUD shows {Engine.labels[0]} fps");
hud.loadScene5();
Console.WriteLine($"level select: loadScene5 loaded scene {Engine.loadedScene}");
// The click is cleared at the end of the next step, so it presses a button in that one frame only.
Engine.click = new Vector2(10, 10);
Frames(1);
Console.WriteLine($"MENU click loaded scene {Engine.loadedScene}");
// Destroy takes the HUD out of the scene, so its OnGUI stops and the labels come from the reload
// HUD alone; the held reference can still be called.
UnityEngine.Object.Destroy(hud.gameObject);
new GameObject("Reload HUD").AddComponent<GUI_fps_toMenu>();
// Scene 2 first, so the printed scene shows what the click loads rather than a leftover value.
hud.loadScene2();
Frames(50);
Engine.click = new Vector2(10, 10);
Frames(1);
Console.WriteLine($"RELOAD HUD shows {Engine.labels[0]} fps; RELOAD click loaded scene {Engine.loadedScene}");
string[] waveNames = { "X/Z", "random", "Y" };
for (int i = 0; i < waves.Length; i++)
	Console.WriteLine($"{waveNames[i]} wave: vertex 1 of the shared mesh {Show(asset.vertices[1])}, of its own copy {Show(waves[i].mesh.vertices[1])}");
Console.WriteLine($"follow rig at {Show(follow.transform.position)}, camera rotation {Show(followCam.transform.eulerAngles)}");
Console.WriteLine($"follow mod rig at {Show(followMod.transform.position)}");
float fovBefore = Camera.main.fieldOfView;
Engine.Send(zoomZone, "OnTriggerEnter2D", player2D);
Frames(50);
Console.WriteLine($"camZoom: fieldOfView {fovBefore:f1} -> {Camera.main.fieldOfView:f1}");
float inside = camZoom.zoom;
Engine.Send(zoomZone, "OnTriggerExit2D", player2D);
Console.WriteLine($"zoom zone: camZoom.zoom {inside} inside, back to {camZoom.zoom} on leaving");
float sizeBefore = Camera.main.orthographicSize;
// Static like camZoom.zoom: orthographicSize is expected to ease from 5 toward 2 over the next
// frames.
camZoomSize.zoom = 2;
Frames(50);
Console.WriteLine($"camZoomSize: orthographicSize {sizeBefore} -> {Camera.main.orthographicSize:f2}");
Console.WriteLine($"turret faces the player: rotation {Show(turret.transform.eulerAngles)}");
Engine.Send(coin.gameObject, "OnTriggerEnter2D", player2D);
Engine.Send(gem.gameObject, "OnTriggerEnter2D", player2D);
GameObject sparks = GameObject.Find("Sparks(Clone)");
Console.WriteLine($"coin: animation {coin.GetComponent<Animator>().state}, sound playing {coin.GetComponent<AudioSource>().isPlaying}, offset y {coin.GetComponent<Collider2D>().offset.y}; gem: sprite shown {gem.GetComponent<SpriteRenderer>().enabled}, {sparks.name} at {Show(sparks.transform.position)} turned {Show(sparks.transform.eulerAngles)}");
// 101 frames of 0.02 s make 2.02 s, one frame past two seconds after the triggers, so rounding in
// the summed steps cannot leave the clone's removal pending.
Frames(101);
Console.WriteLine($"after 2 s: coin in scene {GameObject.Find("Coin") != null}, Sparks(Clone) in scene {GameObject.Find("Sparks(Clone)") != null}");
// Each stay steps the height 0.05 toward smalest, so three take it from 1 to 0.85.
for (int i = 0; i < 3; i++)
	Engine.Send(shrink.gameObject, "OnTriggerStay", player3D);
Console.WriteLine($"shrink zone: player scale y after 3 stays {player.transform.localScale.y:f2}");
Engine.Send(exit.gameObject, "OnTriggerEnter", player3D);
Console.WriteLine($"scene exit loaded scene {Engine.loadedScene}");
