using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// The loader of the game's downloaded assets (textures, sounds, texts). It keeps the resource
	/// list the server names for the asset version and the assets loaded so far. The art, sound
	/// and text bundles themselves are not part of this build: each load answers at once with a
	/// blank asset of the asked name.
	/// </summary>
	public class AssetManager
	{
		private readonly GameModel _game;
		private readonly HashSet<string> _loading = new HashSet<string>();
		private readonly Dictionary<string, UnityEngine.Object> _loaded = new Dictionary<string, UnityEngine.Object>();
		private readonly Dictionary<KeyValuePair<int, string>, int> _reserved = new Dictionary<KeyValuePair<int, string>, int>();

		public AssetManager(GameModel game)
		{
			_game = game;
			ResourceInfos = new List<ResourceInfo>();
		}

		/// <summary>
		/// Where downloaded assets are kept.
		/// </summary>
		public string DataPath { get; private set; }

		/// <summary>
		/// The resource bundles of the current asset version (version and URL of each).
		/// </summary>
		public List<ResourceInfo> ResourceInfos { get; private set; }

		public void Initialize(string dataPath)
		{
			DataPath = dataPath;
		}

		/// <summary>
		/// Drops the loaded assets and the resource list, as on return to the title.
		/// </summary>
		public void Reset()
		{
			_loading.Clear();
			_loaded.Clear();
			_reserved.Clear();
			ResourceInfos = new List<ResourceInfo>();
		}

		/// <summary>
		/// Asks the server for the resource bundles of the configured asset version.
		/// </summary>
		public void GetResourceInfo()
		{
			var target = Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : "android";
			_game.StartTask(_game.Api.GetResourceInfoAsync(_game.Config.AssetVersion, target, _game.Config.Language)
				.OnComplete(t =>
				{
					if (t.Error == null && t.Result.ResourceInfo != null)
					{
						ResourceInfos = t.Result.ResourceInfo;
					}
				}));
		}

		public bool IsLoading(string name)
		{
			return _loading.Contains(name);
		}

		/// <summary>
		/// The asset of this name, loaded once and kept until Reset.
		/// </summary>
		private T Load<T>(string name, Func<T> blank) where T : UnityEngine.Object
		{
			UnityEngine.Object asset;
			if (!_loaded.TryGetValue(name, out asset) || asset == null)
			{
				_loading.Add(name);
				asset = blank();
				asset.name = name;
				_loaded[name] = asset;
				_loading.Remove(name);
			}
			return (T)asset;
		}

		private Texture2D LoadTexture(string name)
		{
			return Load(name, () => new Texture2D(1, 1));
		}

		private AudioClip LoadAudio(string name)
		{
			return Load(name, () => new AudioClip());
		}

		public void GetTexture(string name, Action<Texture> callback)
		{
			callback(LoadTexture(name));
		}

		public void GetSoundSe(string name, Action<AudioClip> callback)
		{
			callback(LoadAudio(name));
		}

		/// <summary>
		/// The BGM bundle of the name, with the clip of the clip name in it.
		/// </summary>
		public void GetSoundBgm(string name, string audioClipName, Action<AudioClip, string> callback)
		{
			callback(LoadAudio(name + "/" + audioClipName), audioClipName);
		}

		public void GetAdviceResources(Action<List<Texture2D>> callback)
		{
			callback(new List<Texture2D>());
		}

		public void GetLimitedTimeDuelTexture(Action<Texture> callback)
		{
			callback(LoadTexture("LimitedTimeDuel"));
		}

		public void GetMedalItemTexture(int textureId, Action<Texture> callback)
		{
			callback(LoadTexture("MedalItem_" + textureId));
		}

		public void GetRewardItemTexture(Action<Texture> callback)
		{
			callback(LoadTexture("RewardItem"));
		}

		/// <summary>
		/// The pages of a quest navigation.
		/// </summary>
		public void GetQuestNavigateShow(string name, Action<List<Texture2D>> callback)
		{
			callback(new List<Texture2D> { LoadTexture("QuestNavigate_" + name) });
		}

		/// <summary>
		/// The table of quest navigation captions (key TAB text, one a line).
		/// </summary>
		public void GetQuestNavigateText(Action<TextAsset> callback)
		{
			callback(Load("QuestNavigateText", () => new TextAsset(string.Empty)));
		}

		internal Texture2D LoadCardThumbnail(int number)
		{
			return LoadTexture("CardThumbnail_" + number);
		}

		/// <summary>
		/// A card illustration, reserved under the prefix until UnloadCardIllustReserved.
		/// </summary>
		internal Texture2D ReserveCardIllust(int cardNumber, string prefix)
		{
			var key = new KeyValuePair<int, string>(cardNumber, prefix);
			int count;
			_reserved.TryGetValue(key, out count);
			_reserved[key] = count + 1;
			return LoadTexture("CardIllust_" + cardNumber);
		}

		/// <summary>
		/// Ends one reservation; the illustration is dropped once no prefix holds it.
		/// </summary>
		internal void ReleaseCardIllust(int cardNumber, string prefix)
		{
			var key = new KeyValuePair<int, string>(cardNumber, prefix);
			int count;
			if (!_reserved.TryGetValue(key, out count))
			{
				return;
			}
			if (count > 1)
			{
				_reserved[key] = count - 1;
				return;
			}
			_reserved.Remove(key);
			if (!_reserved.Keys.Any(k => k.Key == cardNumber))
			{
				_loaded.Remove("CardIllust_" + cardNumber);
			}
		}
	}
}
