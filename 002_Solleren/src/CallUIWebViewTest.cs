using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// Debug buttons that open and close the game's web view.
/// </summary>
public class CallUIWebViewTest : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
 
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI () {
    if (GUI.Button (new Rect (0, 480, 200, 200), "Call Html")) {
		GameModel.Current.WebViewController.Open("http://www.yahoo.co.jp");
    }
	
    if (GUI.Button (new Rect (300, 480, 200, 200), "Close")) {
		GameModel.Current.WebViewController.Close();
    }
  }
}
