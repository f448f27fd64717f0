/*
 * Measures frames per second on the real-time clock, recomputing once each updateInterval, and
 * draws it beside a RELOAD button that loads scene index 0.
 */
using UnityEngine;

[System.Serializable]
public class GUI_fps_toMenu : MonoBehaviour {
	public float updateInterval = 0.5F;
	double lastInterval;
	int frames = 0;
	float fps;
	public static float playtime;
	
	public virtual void Start()
	{
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}
	
	public virtual void Update()
	{
		++frames;
		float timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval)
		{
			fps = (float)(frames / (timeNow - lastInterval));
			frames = 0;
			lastInterval = timeNow;
			// playtime is static, so every instance shares it and it holds the time of the last
			// recompute.
			playtime = timeNow;
		}
	}
	
	public virtual void OnGUI()
	{
		GUI.Label(new Rect(60, 5, 30, 20), fps.ToString("f0"));
		if (GUI.Button(new Rect(0, 0, 80, 30), "RELOAD"))
			Application.LoadLevel(0);
	}
}
