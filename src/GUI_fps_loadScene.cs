/*
 * Counts frames against the unscaled real-time clock, recomputes frames per second once each
 * updateInterval seconds, and draws the rounded value beside a MENU button that loads scene 0. The
 * loadMenu and loadScene methods each load one fixed build index, 0 through 7, through
 * SceneManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class GUI_fps_loadScene : MonoBehaviour {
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
			// Example: 30 frames over 0.5 seconds gives 60; the division runs in double because
			// lastInterval is a double.
			fps = (float)(frames / (timeNow - lastInterval));
			frames = 0;
			lastInterval = timeNow;
			playtime = timeNow;
		}
	}
	
	public virtual void loadMenu()
	{
		SceneManager.LoadScene(0);
	}
	
	public virtual void loadScene1()
	{
		SceneManager.LoadScene(1);
	}
	
	public virtual void loadScene2()
	{
		SceneManager.LoadScene(2);
	}
	
	public virtual void loadScene3()
	{
		SceneManager.LoadScene(3);
	}
	
	public virtual void loadScene4()
	{
		SceneManager.LoadScene(4);
	}
	
	public virtual void loadScene5()
	{
		SceneManager.LoadScene(5);
	}
	
	public virtual void loadScene6()
	{
		SceneManager.LoadScene(6);
	}
	
	public virtual void loadScene7()
	{
		SceneManager.LoadScene(7);
	}
	
	public virtual void OnGUI()
	{
		GUI.Label(new Rect(60, 5, 30, 20), fps.ToString("f0"));
		if (GUI.Button(new Rect(0, 0, 50, 30), "MENU"))
			Application.LoadLevel(0);
	}
}
