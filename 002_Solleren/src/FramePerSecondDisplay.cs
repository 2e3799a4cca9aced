/*
 * Averages the per-frame rate over each updateInterval of scaled game time and draws the result as
 * a colored label: red below 10, yellow from 10 up to 30, green otherwise.
 */
using UnityEngine;

public class FramePerSecondDisplay : MonoBehaviour
{
	float accum = 0; // 前フレームからの累積時間
	int frames = 0; // FPS算定間隔中の総フレーム数
	float timeleft; // 算定間隔までの残り時間
	float fps; // 画面に表示するFPS

	[SerializeField] private float updateInterval = 0.5f; // FPS表示を更新する間隔

	void Start()
	{
		timeleft = updateInterval;
		transform.localPosition = new Vector3 (0,0,0);
	}
	 
	void Update()
	{
		// A paused frame (timeScale 0, so deltaTime 0) has no rate to add.
		if (Time.timeScale <= 0.0f) return;
		// FPS計算
		timeleft -= Time.deltaTime;
		// deltaTime is scaled, so timeScale / deltaTime gives the real-time rate: at timeScale 0.5
		// with real frames of 0.02 s, 0.5 / 0.01 = 50.
		accum += Time.timeScale / Time.deltaTime;
		++frames;

		if (timeleft <= 0.0)
		{
			fps =  accum / frames;
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
	
	void OnGUI() {
		if (10 <= fps && fps < 30) {
			GUI.color = Color.yellow;
		} else if(fps < 10) {
			GUI.color = Color.red;
		} else {
			GUI.color = Color.green;
		}

		// 表示
		string text = string.Format("{0:F2} FPS", fps);
		GUI.Label(new Rect(10, 0, 250, 20), text );
	}
}
