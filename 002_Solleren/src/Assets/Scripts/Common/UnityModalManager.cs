/*
 * Keeps at most one UnityModal alive. Enabling destroys any previous instance, then instantiates a
 * fresh one from the prefab path and shows it. Disabling only hides the current instance.
 */
using System;
using Solleren.TSS.Models;
using UnityEngine;

namespace Assets.Scripts.Common
{
	public class UnityModalManager
	{
		static UnityModal unityModal = null;
		
		public static void EnableModal()
		{			
			if (unityModal != null)
			{
				UnityEngine.Object.Destroy(unityModal.gameObject);
			}
			
			var path = "Common/Prefabs/UnityModal";
			unityModal = (UnityModal)Utility.InstantiateGetComponent<UnityModal>(null, path);
			unityModal.Show();
		}
		
		public static void DisableModal()
		{
			if (unityModal){
				unityModal.Hide();
			}
		}
	}
}
