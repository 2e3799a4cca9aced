/*
 * Keeps one Material per asset name, built with the "Sprite/Vertex Colored" shader from a texture
 * fetched through GameModel's AssetLoader. The first request for a name starts the load and marks
 * the name as creating. Requests that arrive meanwhile are parked with their name and answered
 * when the texture arrives; any later request is answered at once from the cache. OnDestroy
 * destroys every cached material.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using UnityEngine;

namespace Assets.Scripts.Common
{
	
	internal class MaterialManager : MonoBehaviour
	{
		
		/// <summary>
		/// True while a texture load for the name is in flight, false once its material exists.
		/// </summary>
		private Dictionary<string, bool> isCreatingMaterial { get; set; }

		
		private Dictionary<string, Material> characterAnimationMaterials { get; set; }

		
		/// <summary>
		/// Together with cachedAssetNames, a parallel record of waiting callbacks keyed by arrival
		/// index 0 to n-1.
		/// </summary>
		private Dictionary<int, Action<Material>> cachedCallBackActions { get; set; }

		
		private Dictionary<int, string> cachedAssetNames { get; set; }

		
		private void Awake()
		{
			this.characterAnimationMaterials = new Dictionary<string, Material>();
			this.isCreatingMaterial = new Dictionary<string, bool>();
			this.cachedCallBackActions = new Dictionary<int, Action<Material>>();
			this.cachedAssetNames = new Dictionary<int, string>();
		}

		
		public void LoadMaterial(string assetName, Action<Material> onComplete)
		{
			if (this.HasMaterial(assetName))
			{
				onComplete(this.characterAnimationMaterials[assetName]);
				return;
			}
			if (this.IsCreatingMaterial(assetName))
			{
				// Both keys use the callback count before it grows, which is why the name is
				// stored first; e.g. with two waiting entries the new pair goes under key 2 in
				// both dictionaries.
				this.cachedAssetNames[this.cachedCallBackActions.Count] = assetName;
				this.cachedCallBackActions[this.cachedCallBackActions.Count] = onComplete;
				return;
			}
			this.isCreatingMaterial[assetName] = true;
			GameModel.Current.AssetLoader.GetTexture(assetName, delegate(Texture texture)
			{
				// The first caller is answered first, then every queued callback for this name in
				// order; callbacks queued for other names stay queued.
				onComplete(this.CreateMaterial(texture, assetName, "Sprite/Vertex Colored"));
				Material material = this.characterAnimationMaterials[assetName];
				List<Action<Material>> matched = new List<Action<Material>>();
				Dictionary<int, Action<Material>> remainingActions = new Dictionary<int, Action<Material>>();
				Dictionary<int, string> remainingNames = new Dictionary<int, string>();
				for (int i = 0; i < this.cachedCallBackActions.Count; i++)
				{
					// Queued entries share one list across names, so only those stored under this
					// name are answered; the rest keep their order, re-keyed from 0.
					if (this.cachedAssetNames[i] == assetName)
					{
						matched.Add(this.cachedCallBackActions[i]);
					}
					else
					{
						remainingNames[remainingActions.Count] = this.cachedAssetNames[i];
						remainingActions[remainingActions.Count] = this.cachedCallBackActions[i];
					}
				}
				// Swapped in before the matched callbacks run, so a callback that queues another
				// request lands in the new dictionaries under a fresh index.
				this.cachedCallBackActions = remainingActions;
				this.cachedAssetNames = remainingNames;
				for (int j = 0; j < matched.Count; j++)
				{
					matched[j](material);
				}
			});
		}

		
		private void OnDestroy()
		{
			if (this.characterAnimationMaterials != null)
			{
				foreach (Material o in this.characterAnimationMaterials.Values)
				{
					UnityEngine.Object.DestroyObject(o);
				}
				this.characterAnimationMaterials.Clear();
				this.characterAnimationMaterials = null;
			}
			Destroy(base.gameObject);
		}

		
		private bool HasMaterial(string assetName)
		{
			// Needs the creating flag to be present and false as well as a cached material.
			return this.characterAnimationMaterials.ContainsKey(assetName) && this.isCreatingMaterial.ContainsKey(assetName) && !this.isCreatingMaterial[assetName];
		}

		
		private bool IsCreatingMaterial(string assetName)
		{
			return this.isCreatingMaterial.ContainsKey(assetName) && this.isCreatingMaterial[assetName];
		}

		
		private Material CreateMaterial(Texture texture, string assetName, string shaderName)
		{
			// An existing material for the name is kept, so only the flag changes.
			if (!this.characterAnimationMaterials.ContainsKey(assetName))
			{
				Material material = new Material(Shader.Find(shaderName));
				material.mainTexture = texture;
				this.characterAnimationMaterials.Add(assetName, material);
			}
			this.isCreatingMaterial[assetName] = false;
			return this.characterAnimationMaterials[assetName];
		}
	}
}
