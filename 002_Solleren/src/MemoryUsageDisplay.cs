/*
 * Draws a debug label with the device name, used, available and total memory in kilobytes, and
 * request and server timing from GameModel.Current. The memory figures are read again from
 * SystemBinding once more than a second has accumulated in OnGUI.
 */
using UnityEngine;
using Solleren.NativeCodes;
using Solleren.TSS.Models;

public class MemoryUsageDisplay : MonoBehaviour 
{
	private float elapsedTime = 0;
	private string deviceName = "hoge";
	private uint usedMemory;
	private uint availMemory;
	private uint memorySize;

	void Start() 
	{
		deviceName = SystemBinding.GetDeviceName();

	}

	void Update() {
	}

	void OnEnable()
	{
		// colindex is static, so every enable of any instance moves the label color on. After the
		// first enable it is 1, which gives green, and after the third it is 3, which gives cyan.
		colindex++;
	}
	static int colindex = 0;
	void OnGUI() {

		//メモリ情報取得(1秒待つ)
		elapsedTime += Time.deltaTime;

		if (elapsedTime > 1.0f)
		{
			elapsedTime = 0;
			usedMemory = SystemBinding.GetMemoryUsage();
			availMemory = SystemBinding.GetAvailMemory();
			memorySize = SystemBinding.GetMemorySize();
		}

		// 色
		Color[] colors = { Color.white, Color.green, Color.magenta, Color.cyan, Color.yellow };
		GUI.color = colors[(colindex + 0) % colors.Length];

		string debugMemory = deviceName + " : " + (usedMemory / 1024).ToString("#,0") + " / " + (availMemory / 1024).ToString("#,0") + " / " + (memorySize / 1024).ToString("#,0") + "kbyte";

		// アプリの情報
		debugMemory += "\nRequestStartTime:" + GameModel.Current.RequestStartTime.ToString("MM/dd HH:mm:ss")
			+ "\nServerTime:" + GameModel.Current.ServerTime.ToString("MM/dd HH:mm:ss")
			+ "\nRequestTime(sec):" + GameModel.Current.RequestTime.TotalSeconds
			+ "\nResponseTime(sec):" + GameModel.Current.ResponseTime.TotalSeconds
			+ "\nTimeDifferenceWithServer(sec):" + GameModel.Current.TimeDifferenceWithServer.TotalSeconds;
		
		GUI.Label(new Rect(Screen.width * 0.2f, 0, 350, 100), debugMemory);
	}
}
