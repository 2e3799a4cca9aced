using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// Empty component with no behaviour of its own.
/// </summary>
public class ShopConfirmPopupDialog : MonoBehaviour {

    // Use this for initialization
	void Start ()
	{
	}
	
    // Update is called once per frame
	void Update ()
	{
	}
}
