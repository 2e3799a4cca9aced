/*
 * Plays background music, sound effects and voices through fixed pools of AudioSource channels
 * owned by one persistent singleton. A play request gets its clip from the inspector list or from
 * the game's asset loader, then takes a channel that already holds the same clip name, else a
 * blank one, else the first channel in the pool. Every frame, Update first advances a voice/BGM
 * state machine and then each channel's start delay and fade. A channel's final volume is the
 * static master volume times the per-play volume, the fade multiplier and the BGM or SE volume.
 * Requesting a voice fades the BGM down to a floor, and it fades back up when the voice ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// SE/BGM管理クラス
/// </summary>
public class SoundManager : MonoBehaviour
{
	#region クラス定義（サウンドチャンネル）
	/// <summary>
	/// Wraps one pooled AudioSource cloned from the template, together with its per-play volume,
	/// start delay and fade state. A channel counts as blank, and so is free for reuse, when its
	/// clip is null, which Stop sets.
	/// </summary>
	private class SoundChannel
	{
		private enum FadeState
		{
			nil,
			FadeIn,
			FadeOut,
			FadeOutStop
		};

		private bool isBGM;
		private bool isVoice;
		/// <summary>
		/// Set whenever a volume input changes. Update applies it through SetVolume on a later
		/// frame in which the channel holds a clip and is past its delay.
		/// </summary>
		private bool isVolumeChange;
		private float volume;
		/// <summary>
		/// Fade multiplier applied on top of volume. It moves between fadeMinVolume and
		/// fadeMaxVolume, and 1 means the fade lowers nothing.
		/// </summary>
		private float fadeStepVolume;
		private float fadeMinVolume;
		private float fadeMaxVolume;
		private FadeState fadeState;
		/// <summary>
		/// Seconds of real time left before a queued clip starts. Fades do not advance while this
		/// is positive.
		/// </summary>
		private float waitSeconds;
		private float fadeSeconds;

		private AudioSource src;

		public SoundChannel(GameObject parent, GameObject soundObject)
		{
			volume = 1.0f;
			fadeStepVolume = 1.0f;
			fadeMinVolume = 0.0f;
			fadeMaxVolume = 1.0f;
			fadeState = FadeState.nil;

			GameObject audio = Instantiate(soundObject) as GameObject;
			audio.transform.parent = parent.transform;
			audio.name = "SoundComponent";
			src = audio.gameObject.GetComponent<AudioSource >();
		}

		/// <summary>
		/// BGMかどうか
		/// </summary>
		public bool IsBgm
		{
			get { return this.isBGM; }
		}
		
		/// <summary>
		/// Voiceかどうか
		/// </summary>
		public bool IsVoice
		{
			get { return this.isVoice; }
		}

		public string GetName()
		{
			// Returns the literal text "null" for a blank channel. GetChannel also checks IsBlank,
			// so that text never matches a request.
			return this.src.clip != null ? this.src.clip.name : "null";
		}

		public bool IsBlank()
		{
			return src.clip == null;
		}

		public bool IsPlaying()
		{
			return src.isPlaying;
		}

		public void SetVolumeChange()
		{
			isVolumeChange = true;
		}

		/// <summary>
		/// Loads a clip and resets the fade through SetFadeIn. The clip starts now when waitSeconds
		/// is zero or less; otherwise Update starts it once the delay runs out. GetBlankChannel
		/// stops the channel before this call, which clears any earlier delay or fade.
		/// </summary>
		public void Play(
			AudioClip audioClip, 
			float volume, 
			float fadeSeconds, 
			float waitSeconds, 
			bool isLoop, 
			bool isBGM,
			bool isVoice = false
		)
		{
			this.isBGM = isBGM;
			this.isVoice = isVoice;

			this.volume = volume;
			this.waitSeconds = waitSeconds;
			this.fadeSeconds = fadeSeconds;
			SetFadeIn(fadeSeconds);

			src.clip = audioClip;
			src.loop = isLoop;
			if(this.waitSeconds <= 0.0f)
			{
				Play();
			}
		}

		private void SetVolume()
		{
			// Example: master 0.8, per-play volume 1, fade multiplier 0.5 and BGM volume 0.5 give
			// 0.8 × 1 × 0.5 × 0.5 = 0.2. Voices are not BGM, so they use the SE volume.
			src.volume =
				SoundManager.volumeMaster * 
				this.volume * fadeStepVolume * 
				(isBGM ? SoundManager.volumeBGM : SoundManager.volumeSE);
			isVolumeChange = false;
		}

		/// <summary>
		/// Only a value strictly between 0 and 1 becomes a floor; 0, 1 and anything outside that
		/// range give a floor of 0, so the fade reaches silence.
		/// </summary>
		private float GetFadeMinVolume(float volume)
		{
			float fadeOutMin = 0.0f;
			if(
				0.0f < volume 
				&& volume < 1.0f 
			)
			{
				fadeOutMin = volume;
			}
			return fadeOutMin;
		}
		
		public void SetFadeIn(float fadeSeconds, float usedFadeOutVolume = 0.0f)
		{
			this.fadeSeconds = fadeSeconds;
			
			// Out-of-range values become 1, which GetFadeMinVolume turns into a floor of 0. So 0
			// (the default), 1 and anything above 1 all mean fading in from silence.
			if(
				usedFadeOutVolume <= 0.0f 
				|| 1.0f < usedFadeOutVolume 
			)
			{
				usedFadeOutVolume = 1.0f;
			}
			fadeMinVolume = GetFadeMinVolume(usedFadeOutVolume);
			fadeMaxVolume = 1.0f;

			// A fade-in starts at the floor and climbs to 1. With no fade time, the multiplier
			// jumps straight to 1.
			if(fadeSeconds > 0.0f)
			{
				fadeState = FadeState.FadeIn;
				fadeStepVolume = fadeMinVolume;
			}
			else
			{
				fadeState = FadeState.nil;
				fadeStepVolume = fadeMaxVolume;
			}
		}
		
		public void SetFadeOut(float fadeSeconds, bool isStop = true, float fadeOutMinVolume = 0.0f)
		{
			this.fadeSeconds = fadeSeconds;
			
			// Same clamping as SetFadeIn: only a value strictly between 0 and 1 is kept as the
			// level the fade stops at.
			if(
				fadeOutMinVolume <= 0.0f
				|| 1.0f < fadeOutMinVolume 
			)
			{
				fadeOutMinVolume = 1.0f;
			}
			fadeMinVolume = GetFadeMinVolume(fadeOutMinVolume);
			fadeMaxVolume = 1.0f;

			if(fadeSeconds > 0.0f)
			{
				// FadeOutStop stops the channel once it passes the floor. FadeOut leaves it
				// playing at the floor, which is how voice ducking holds the BGM down. The fade
				// restarts from 1, not from the current multiplier.
				if(isStop)
				{
					fadeState = FadeState.FadeOutStop;
				}
				else
				{
					fadeState = FadeState.FadeOut;
				}
				fadeStepVolume = fadeMaxVolume;
			}
			else
			{
				// With no fade time the channel stops at once, even when isStop is false, and its
				// clip is cleared.
				fadeState = FadeState.nil;
				fadeStepVolume = fadeMinVolume;
				this.Stop();
			}
		}

		public void Update()
		{
			// Blank channels do no work, so a pending volume change waits until a clip is
			// assigned.
			if(IsBlank())
			{
				return;
			}

			// Divides out timeScale so fades and delays run in real time while the game is slowed
			// or sped up; while it is paused (timeScale 0) they wait.
			float deltaTime = (Time.timeScale > 0.0f) ? Time.deltaTime / Time.timeScale : 0.0f; /*timeScale対応*/
			// Nothing else runs during the delay. If a stopping fade-out was requested meanwhile,
			// Play declines to start, and the next frame finds the channel not playing and clears
			// it.
			if(waitSeconds > 0.0f)
			{
				waitSeconds -= deltaTime;
				if(waitSeconds <= 0.0f)
				{
					Play();
					waitSeconds = 0.0f;
				}
				return;
			}

			// A clip that has finished, or was never started, is cleared here, which returns the
			// channel to the blank pool.
			if(IsPlaying() == false)
			{
				Stop();
			}
			else
			{
				//フェード更新
				if(fadeState == FadeState.FadeIn)
				{
					// The rise rate is 1/fadeSeconds per second whatever the floor. For example,
					// from a floor of 0.3 over 1 s, the multiplier reaches 1 after about 0.7 s.
					float fadeInTime = deltaTime * (fadeMaxVolume / fadeSeconds);
					fadeStepVolume += fadeInTime;
					if(fadeStepVolume > fadeMaxVolume)
					{
						fadeStepVolume = fadeMaxVolume;
						fadeState = FadeState.nil;
					}
					isVolumeChange = true;
				}
				if(fadeState == FadeState.FadeOut || fadeState == FadeState.FadeOutStop)
				{
					float fadeOutTime = 0.0f;
					if(
						fadeMinVolume <= 0.0f
						|| 1.0f <= fadeMinVolume 
					)
					{
						// With a zero floor the multiplier falls by 1/fadeSeconds per second; for
						// example, over 3 s it drops about 0.33 per second from 1 to 0.
						fadeOutTime = deltaTime * (1.0f / fadeSeconds);
					}
					else
					{
						// For a partial floor the rate is (1 - floor)/fadeSeconds per second.
						// Example: floor 0.5 over 1 s falls 0.5/s and reaches 0.5 in about 1 s.
						fadeOutTime = deltaTime * ((1.0f - fadeMinVolume) / fadeSeconds);
					}

					fadeStepVolume -= fadeOutTime;
					// The test is strictly below the floor, so with a zero floor the stop comes on
					// the frame the multiplier turns negative. The multiplier is then clamped to
					// the floor.
					if(fadeStepVolume < fadeMinVolume)
					{
						if(fadeState == FadeState.FadeOutStop)
						{
							this.Stop();
						}
						fadeStepVolume = fadeMinVolume;
						fadeState = FadeState.nil;
					}
					isVolumeChange = true;
				}
			}

			if(isVolumeChange)
			{
				SetVolume();
			}
		}
		
		private void Play()
		{
			//フェードアウト時は再生しない
			if(fadeState == FadeState.FadeOutStop)
			{
				return;
			}
			SetVolume();
			src.Play();
		}

		/// <summary>
		/// Returns the channel to blank. isBGM and isVoice keep their last values until the next
		/// Play, and CheckPlayingVoice and StopVoiceForcibly read them.
		/// </summary>
		public void Stop()
		{
			src.Stop();
			waitSeconds = 0;
			fadeState = FadeState.nil;
			src.clip = null;
		}
	}
	#endregion

	private const float MAX_VALUE = 1.0f;
	private const float MIN_VALUE = 0.0f;
	private const string voiceIdentifier = "SoundVoice_";
	private const string voiceIdDigit = "000000";
	private const float voiceBgmFadeSeconds = 1.0f;

	// 各ボリューム
	private static float volumeMaster = 1.0f;
	/// <summary>
	/// These three statics are read by every channel in SetVolume. They hold 1 until Start loads
	/// the option values.
	/// </summary>
	private static float volumeSE = 1.0f;
	private static float volumeBGM = 1.0f;

	/// <summary>
	/// Matched by exact name before the asset loader is asked.
	/// </summary>
	[SerializeField]
	private List<AudioClip> implantAudioClip;	// UnityEditor実装済分

	/// <summary>
	/// The pool sizes are read once, when Awake calls InitSound; changing them afterwards does not
	/// resize the pools.
	/// </summary>
	[SerializeField]
	public int BGMChannels = 2;
	[SerializeField]
	public int SEChannels = 8;
	/// <summary>
	/// Fade length in seconds used by the overloads that take no fade time.
	/// </summary>
	[SerializeField]
	private int DefaultFadeSeconds = 3;

	/// <summary>
	/// Fixed pools built once in InitSound. They never grow, so when a pool is busy, a new sound
	/// takes over its first channel.
	/// </summary>
	private List<SoundChannel> bgmSource = new List<SoundChannel>();
	private List<SoundChannel> seSource = new List<SoundChannel>();
	private static SoundManager instance = null;
	public static SoundManager Instance { get { return instance; } }

	/// <summary>
	/// The first instance becomes the singleton and builds both pools by cloning its child named
	/// SoundComponent; the clones get the same name. A later instance is also kept across scene
	/// loads but is not registered, and its pools stay empty.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad(this);
		if (instance == null)
		{
			instance = this;
			Transform trans = this.transform.FindChild("SoundComponent");
			instance.InitSound(trans.gameObject);
		}
	}

	/// <summary>
	/// Until this runs, the callbacks are null, so the BGM state machine cannot leave STATE_NONE.
	/// </summary>
	void Start()
	{
		// ボイス再生時のBGM制御用コールバック設定
		startVoiceBgmAction = OnStartVoiceBgmCallback;
		endVoiceBgmAction = OnEndVoiceBgmCallback;
		finishedVoiceBgmAction = OnFinishedVoiceBgmCallback;
		voiceStateType = VOICE_STATE_TYPE.STATE_NONE;
		voiceBgmStateType = VOICE_BGM_STATE_TYPE.STATE_NONE;
		voiceBgmVolume = 1.0f;
		VolumeInitialize();
	}

	/// <summary>
	/// ボリュームを変更する
	/// </summary>
	public void VolumeChange(float volMaster, float volBGM, float volSE)
	{
		volumeSE = volSE;
		volumeBGM = volBGM;
		volumeMaster = volMaster;
		// This only flags the channels; each one applies the new volume on a later Update.
		ChangeVolume();
	}

	/// <summary>
	/// オプション設定からボリュームを初期化する
	/// </summary>
	public void VolumeInitialize()
	{
		OptionController.GetVolume(out volumeMaster, out volumeBGM, out volumeSE);
		ChangeVolume();
	}

	/*
	 *
	 * サウンド呼び出し処理
	 * 
	 */
	#region サウンド呼び出し処理
	/// <summary>
	/// 引数に指定した ID のボイスを再生
	/// </summary>
	/// <param name="voiceId">再生するボイスID</param>
	/// <param name="voiceBgmVolume">ボイス再生中のBGMボリューム</param>
	/// <param name="waitSeconds">再生までの遅延</param>
	/// <returns></returns>
	public void PlayVoice(int voiceId, float voiceBgmVolume = 1.0f, float waitSeconds = 0.0f)
	{
		// ボイスのボリューム調整用
		this.voiceBgmVolume = voiceBgmVolume;
		// Voices use the SE pool under their generated name. STATE_REQUEST starts ducking the BGM
		// on the next Update while the BGM state is STATE_NONE, even before the clip has loaded or
		// its delay has passed. voiceBgmVolume becomes the BGM floor, so the default 1.0 maps to a
		// floor of 0 and silences the BGM.
		string voiceName = GetVoiceName(voiceId);
		LoadSound(voiceName, null, 1.0f, 0.0f, waitSeconds, false, false, true);

		// ボイスの再生状態の初期化
		voiceStateType = VOICE_STATE_TYPE.STATE_REQUEST;
	}

	private string GetVoiceName(int voiceId)
	{
		// For example, id 42 gives SoundVoice_000042.
		string voiceName = voiceIdentifier + voiceId.ToString(voiceIdDigit);
		return voiceName;
	}

	/// <summary>
	/// 引数に指定した Source を、単発再生 
	/// </summary>
	/// <param name="name">再生するサウンド名</param>
	/// <returns></returns>
	public void PlaySE(string name)
	{
		this.PlaySE(name, 1.0f);
	}

	public void PlaySE(string name, bool isLoop)
	{
		this.PlaySE(name, 1.0f, isLoop);
	}

	public void PlaySE(string name, float volume)
	{
		// The SE overloads use no fade and no delay. Volume defaults to 1 and looping to off.
		LoadSound(name, null, volume, 0.0f, 0.0f, false, false);
	}

	public void PlaySE(string name, float volume, bool isLoop)
	{
		LoadSound(name, null, volume, 0.0f, 0.0f, isLoop, false);
	}

	/// <summary>
	/// 引数に指定した CHANNEL の SoundChannel を、背景音楽として再生 
	/// </summary>
	/// <param name="name">再生する名前</param>
	/// <param name="audioClipName">再生するBGM名</param>
	/// <returns></returns>
	public void PlayBGM(string name, string audioClipName)
	{
		// All BGM overloads go through _PlayBGM. Those without a fade time start at the full fade
		// multiplier, and looping is off unless it is passed.
		this.PlayBGM(name, audioClipName, 1.0f);
	}

	public void PlayBGM(string name, string audioClipName, bool isLoop)
	{
		this.PlayBGM(name, audioClipName, 1.0f, isLoop);
	}

	public void PlayBGM(string name, string audioClipName, float volume)
	{
		_PlayBGM(name, audioClipName, volume, 0.0f, 0.0f, false);
	}

	public void PlayBGM(string name, string audioClipName, float volume, bool isLoop)
	{
		_PlayBGM(name, audioClipName, volume, 0.0f, 0.0f, isLoop);
	}

	/// <summary>
	/// 引数に指定した CHANNEL の SoundChannel を、背景音楽としてFadeInで再生 
	/// </summary>
	/// <param name="name">再生する名前</param>
	/// <param name="audioClipName">再生するBGM名</param>
	/// <returns></returns>
	public void PlayFadeInBGM(string name, string audioClipName)
	{
		_PlayBGM(name, audioClipName, 1.0f, DefaultFadeSeconds, 0.0f, false);
	}

	public void PlayFadeInBGM(string name, string audioClipName, bool isLoop)
	{
		_PlayBGM(name, audioClipName, 1.0f, DefaultFadeSeconds, 0.0f, isLoop);
	}

	public void PlayFadeInBGM(string name, string audioClipName, float fadeSeconds)
	{
		_PlayBGM(name, audioClipName, 1.0f, fadeSeconds, 0.0f, false);
	}

	public void PlayFadeInBGM(string name, string audioClipName, float fadeSeconds, bool isLoop)
	{
		_PlayBGM(name, audioClipName, 1.0f, fadeSeconds, 0.0f, isLoop);
	}

	/// <summary>
	/// 引数に指定した CHANNEL の SoundChannel を、背景音楽として遅延再生 
	/// </summary>
	/// <param name="name">再生する名前</param>
	/// <param name="audioClipName">再生するBGM名</param>
	/// <param name="waitSeconds">再生までの遅延</param>
	/// <returns></returns>
	public void WaitPlayBGM(string name, string audioClipName, float waitSeconds)
	{
		// The clip goes onto its channel as soon as it is available but starts only after
		// waitSeconds of real time. From then on, IsPlaying already reports it.
		_PlayBGM(name, audioClipName, 1.0f, 0.0f, waitSeconds, false);
	}

	public void WaitPlayBGM(string name, string audioClipName, float waitSeconds, bool isLoop)
	{
		_PlayBGM(name, audioClipName, 1.0f, 0.0f, waitSeconds, isLoop);
	}

	/// <summary>
	/// 引数に指定した CHANNEL の SoundChannel を、背景音楽としてFadeInで遅延再生
	/// </summary>
	/// <param name="name">再生する名前</param>
	/// <param name="audioClipName">再生するBGM名</param>
	/// <param name="waitSeconds">再生までの遅延</param>
	/// <returns></returns>
	public void WaitPlayFadeInBGM(string name, string audioClipName, float waitSeconds)
	{
		_PlayBGM(name, audioClipName, 1.0f, DefaultFadeSeconds, waitSeconds, false);
	}

	public void WaitPlayFadeInBGM(string name, string audioClipName, float waitSeconds, bool isLoop)
	{
		_PlayBGM(name, audioClipName, 1.0f, DefaultFadeSeconds, waitSeconds, isLoop);
	}

	public void WaitPlayFadeInBGM(string name, string audioClipName, float fadeSeconds, float waitSeconds)
	{
		_PlayBGM(name, audioClipName, 1.0f, fadeSeconds, waitSeconds, false);
	}

	public void WaitPlayFadeInBGM(string name, string audioClipName, float fadeSeconds, float waitSeconds, bool isLoop)
	{
		_PlayBGM(name, audioClipName, 1.0f, fadeSeconds, waitSeconds, isLoop);
	}

	private void _PlayBGM(string name, string audioClipName, 
		float volume, float fadeSeconds, float waitSeconds, bool isLoop)
	{
		LoadSound(name, audioClipName, volume, fadeSeconds, waitSeconds, isLoop, true);
	}

	private void LoadSound(string name, string audioClipName, 
		float volume, float fadeSeconds, float waitSeconds, 
		bool isLoop, bool isBGM, bool isVoice = false)
	{
		// A clip from the inspector list, found by audioClipName, plays right away. Otherwise the
		// asset loader is asked, BGM by both names and SE or voice by name, and its callback plays
		// the clip it hands back.
		AudioClip audioClip = GetImplantAudioClip(audioClipName);
		if(audioClip != null)
		{
			_LoadSound(audioClip, audioClipName, volume, 
				fadeSeconds, waitSeconds, isLoop, isBGM, false);
		}
		else
		{
			if(isBGM)
			{

				// The callback supplies both the clip and the name used to match an existing
				// channel.
				GameModel.Current.AssetLoader.GetSoundBgm(name, audioClipName, 
					(a, n) => 
				{
					_LoadSound(a, n, volume, 
						fadeSeconds, waitSeconds, isLoop, isBGM, false);
				});
			}
			else if(isVoice)
			{
				// This branch differs from the plain SE branch only in passing isVoice, which
				// marks the channel for CheckPlayingVoice and StopVoiceForcibly.
				GameModel.Current.AssetLoader.GetSoundSe(name, 
					(a) => 
				{
					_LoadSound(a, name, volume, 
						fadeSeconds, waitSeconds, isLoop, isBGM, isVoice);
				});
			}
			else
			{
				GameModel.Current.AssetLoader.GetSoundSe(name, 
					(a) => 
				{
					_LoadSound(a, name, volume, 
						fadeSeconds, waitSeconds, isLoop, isBGM, false);
				});
			}
		}
	}

	/// <summary>
	/// 指定したSEをPreloadしコールバックを発火
	/// </summary>
	/// <param name="name">SE名</param>
	/// <param name="completedFunc">完了時のコールバック</param>
	/// <returns></returns>
	public void PreloadSe(string name, Action completedFunc)
	{
		// The fetched clip is not played; completedFunc runs when the loader calls back.
		GameModel.Current.AssetLoader.GetSoundSe(name, 
			(a) => 
		{
			completedFunc();
		});
	}

	/// <summary>
	/// 指定したVoiceをPreloadしコールバックを発火
	/// </summary>
	/// <param name="voiceId">VoiceId</param>
	/// <param name="completedFunc">完了時のコールバック</param>
	/// <returns></returns>
	public void PreloadVoice(int voiceId, Action completedFunc)
	{
		string voiceName = GetVoiceName(voiceId);
		PreloadSe(voiceName, completedFunc);
	}

	/// <summary>
	/// 指定した条件のVoiceを全Preloadしコールバックを発火
	/// </summary>
	/// <param name="cardNumber">カード番号</param>
	/// <param name="categoryId">カテゴリId</param>
	/// <param name="completedFunc">完了時のコールバック</param>
	/// <returns></returns>
	public void PreloadVoiceCategory(int? cardNumber, int? categoryId, Action completedFunc)
	{
		// A counter shared by every preload callback. completedFunc runs when the counter reaches
		// the list count; with three voices, for example, that is the third callback. A null or
		// empty list completes at once.
		int voiceDataCount = 0;

		var voiceInfoList = 
			GameModel.Current.Master.GetVoiceInfoList(cardNumber, categoryId);

		if(null == voiceInfoList || 
			(null != voiceInfoList && 0 >= voiceInfoList.Count))
		{
			completedFunc();
			return;
		}

		foreach(var voiceInfo in voiceInfoList)
		{
			this.PreloadVoice(voiceInfo.VoiceId, () => 
			{
				voiceDataCount++;

				if( voiceInfoList.Count <= voiceDataCount )
				{
					completedFunc();
				}
			});
		}
	}

	private void _LoadSound(AudioClip audio,string name, float volume, 
		float fadeSeconds, float waitSeconds, bool isLoop, bool isBGM,
		bool isVoice = false)
	{
		// GetBlankChannel returns a stopped channel, so the new clip replaces whatever was there.
		SoundChannel channel = 
			GetBlankChannel(name, isBGM ? bgmSource : seSource);
		if( channel != null )
		{
			channel.Play(audio, volume, fadeSeconds, waitSeconds, isLoop, isBGM, isVoice);
		}
	}

	private SoundChannel GetChannel(string name, List<SoundChannel> sources)
	{
		foreach(SoundChannel src in sources)
		{
			// Case-insensitive match on the clip name, skipping blank channels.
			if (src.GetName().ToLowerInvariant() == name.ToLowerInvariant() && src.IsBlank() == false )
			{
				return src;
			}
		}
		return null;
	}

	private SoundChannel GetChannel(string name)
	{
		// BGM channels are searched before SE ones, so a name found in both resolves to the BGM
		// channel.
		SoundChannel channel = GetChannel(name, bgmSource);
		if (channel == null)
		{
			channel = GetChannel(name, seSource);
		}
		return channel;
	}

	/// <summary>
	/// Picks, in order: a channel already holding the same clip name, so a replay restarts it
	/// instead of doubling it; the first blank channel; or channel 0. With every SE channel busy on
	/// other clips, a new SE cuts off channel 0. The chosen channel is stopped first, which cancels
	/// any delay or fade.
	/// </summary>
	private SoundChannel GetBlankChannel(string name, List<SoundChannel> sources)
	{
		SoundChannel channel = null;
		channel = GetChannel(name, sources);
		if (channel == null)
		{
			foreach(SoundChannel src in sources)
			{
				if( src.IsBlank() )
				{
					channel = src;
					break;
				}
			}
		}
		if (channel == null)
		{
			channel = sources[0];
		}
		channel.Stop();
		return channel;
	}
	#endregion サウンド呼び出し処理

	/*
	 * 
	 * サウンドストップ処理
	 * 
	 */
	#region サウンドストップ処理
	/// <summary>
	/// 現在再生中のSEが対象であれば、再生を停止いたします
	/// </summary>
	public void Stop(string name)
	{
		_stop(name, 0.0f);
	}
	
	/// <summary>
	/// 現在再生中のSEが対象であれば、フェードアウトしながら再生を停止いたします
	/// </summary>
	public void StopAndFadeOut(string name)
	{
		_stop(name, DefaultFadeSeconds);
	}
	
	/// <summary>
	/// 現在再生中のSEが対象であれば、フェードアウトしながら再生を停止いたします
	/// </summary>
	public void StopAndFadeOut(string name, float fadeSeconds)
	{
		_stop(name, fadeSeconds);
	}

	private void _stop(string name, float fadeSeconds)
	{
		// Acts only on the first channel GetChannel finds, BGM before SE. A zero fade stops it at
		// once; otherwise it fades to silence and then stops.
		SoundChannel channel = GetChannel(name);
		if(channel != null)
		{
			channel.SetFadeOut(fadeSeconds);
		}
	}
	
	/// <summary>
	/// 現在再生中のSEを、即座に停止いたします。
	/// </summary>
	public void StopAllSE()
	{
		_stopAll(0.0f, seSource);
	}
	
	/// <summary>
	/// 現在再生中のSEを、フェードアウトしながら停止いたします。
	/// </summary>
	public void StopAndFadeOutAllSE()
	{
		_stopAll(DefaultFadeSeconds, seSource);
	}
	
	/// <summary>
	/// 現在再生中のSEを、フェードアウトしながら停止いたします。
	/// </summary>
	public void StopAllSE(float fadeSeconds)
	{
		_stopAll(fadeSeconds, seSource);
	}
	
	/// <summary>
	/// 現在再生中のBGMを、即座に停止いたします。
	/// </summary>
	public void StopAllBGM()
	{
		_stopAll(0.0f, bgmSource);
	}
	
	/// <summary>
	/// 現在再生中のBGMを、フェードアウトしながら停止いたします。
	/// </summary>
	public void StopAndFadeOutAllBGM()
	{
		_stopAll(DefaultFadeSeconds, bgmSource);
	}
	
	/// <summary>
	/// 現在再生中のBGMを、フェードアウトしながら停止いたします。
	/// </summary>
	public void StopAllBGM(float fadeSeconds)
	{
		_stopAll(fadeSeconds, bgmSource);
	}

	/// <summary>
	/// 現在再生中のSE BGMを、即座に停止いたします。
	/// </summary>
	public void StopAll()
	{
		StopAllSE();
		StopAllBGM();
	}

	/// <summary>
	/// 現在再生中のSE BGMを、フェードアウトしながら停止いたします。
	/// </summary>
	public void StopAndFadeAll()
	{
		StopAndFadeOutAllSE();
		StopAndFadeOutAllBGM();
	}

	/// <summary>
	/// 現在再生中のSE BGMを、フェードアウトしながら停止いたします。
	/// </summary>
	public void StopAll(float fadeSeconds)
	{
		StopAllSE(fadeSeconds);
		StopAllBGM(fadeSeconds);
	}

	/// <summary>
	/// 現在再生中のボイスを、フェードアウトしながら停止いたします。
	/// 停止要求における使用を想定しております。
	/// </summary>
	public void StopVoiceForcibly(float fadeSeconds)
	{
		// Uses the default stop-after-fade on every SE channel whose last play was a voice.
		foreach(SoundChannel src in seSource)
		{
			if(false == src.IsVoice )
			{
				continue;
			}

			src.SetFadeOut(fadeSeconds);
		}

		// ボイス再生中にこのメソッドを呼ばれると、無駄にフェード状態を跨ってしまう為、
		// ここでステータスを設定して、ボイスの再生状態を強制終了する。
		if( VOICE_BGM_STATE_TYPE.STATE_BGM_FADEOUT <= voiceBgmStateType && 
			voiceBgmStateType <= VOICE_BGM_STATE_TYPE.STATE_BGM_IDLE )
		{
			voiceStateType 		= VOICE_STATE_TYPE.STATE_FINISHED;
			voiceBgmStateType 	= VOICE_BGM_STATE_TYPE.STATE_BGM_IDLE;
		}
		else
		{
			voiceStateType 		= VOICE_STATE_TYPE.STATE_NONE;
			voiceBgmStateType 	= VOICE_BGM_STATE_TYPE.STATE_VOICE_FINISHED;
		}
	}

	private void _stopAll(float fadeSeconds, List<SoundChannel> sources)
	{
		// Applies to every channel, blank or not. A fade set on a blank channel has no effect
		// until Play resets it through SetFadeIn.
		foreach(SoundChannel src in sources)
		{
			src.SetFadeOut(fadeSeconds);
		}
	}

	#endregion

	/*
	 * 
	 * サウンド再生状態判定
	 * 
	 */
	#region サウンド再生状態判定
	/// <summary>
	/// Voiceが再生中かどうか
	/// </summary>
	public bool IsPlayingVoice(int voiceId)
	{
		string voiceName = GetVoiceName(voiceId);
		return this.IsPlaying(voiceName);
	}

	/// <summary>
	/// Voiceが再生中かどうか
	/// </summary>
	bool CheckPlayingVoice()
	{
		// True when any channel flagged as voice is playing, or when the loader reports its
		// current clip name as loading. A voice still in its start delay is not playing, so it
		// does not count.
		bool isPlaying = false;
		foreach(SoundChannel src in seSource)
		{
			string name = src.GetName();
			bool isLoading = GameModel.Current.AssetLoader.IsLoading(name);

			if(src.IsVoice)
			{
				//Voiceをチェック
				if(isLoading || true == src.IsPlaying())
				{
					isPlaying = true;
					break;
				}
			}
		}
		
		return isPlaying;
	}

	/// <summary>
	/// ボイスとBGMの再生状態を更新する。
	/// </summary>
	void UpdateVoiceProcess()
	{
		// The voice state advances first, reading last frame's BGM state; the BGM state then reads
		// the new voice state. In a full cycle, REQUEST ducks the BGM, and FADEOUT passes after
		// one frame rather than after the 1 s fade. When the voice ends the BGM is lifted, and
		// FADEIN likewise passes after one frame. Two frames later both machines are back at
		// STATE_NONE.
		bool isPlayingVoice = CheckPlayingVoice();

		// ステータスの状態を更新する。
		UpdateVoiceState(voiceBgmStateType, isPlayingVoice);
		// ボイスの再生状態を取得する。
		UpdateVoiceBgmState(voiceStateType);
	}
	
	/// <summary>
	/// ボイスの再生状態を更新する。
	/// </summary>
	void UpdateVoiceState(VOICE_BGM_STATE_TYPE voiceBgmState, bool isPlayingVoice)
	{
		// ボイスの再生状態を取得する。
		switch(voiceStateType)
		{
		case VOICE_STATE_TYPE.STATE_REQUEST: // ボイス再生リクエスト要求
			// REQUEST holds until the voice is actually playing, so a voice still in its start
			// delay keeps waiting here.
			if(isPlayingVoice)
			{
				// ボイスの再生状態をREQUESTからPLAYING変更/
				voiceStateType = VOICE_STATE_TYPE.STATE_PLAYING;
			}
			break;
		case VOICE_STATE_TYPE.STATE_PLAYING: // ボイス再生中
			if(false == isPlayingVoice)
			{
				// ボイスの再生状態をPLAYINGからFINISHEDに変更
				voiceStateType = VOICE_STATE_TYPE.STATE_FINISHED;
			}
			break;
		case VOICE_STATE_TYPE.STATE_FINISHED: // ボイス再生終了
			// Waits for the BGM side to reach VOICE_FINISHED, so both machines return to
			// STATE_NONE in the same frame.
			if(VOICE_BGM_STATE_TYPE.STATE_VOICE_FINISHED == voiceBgmState)
			{
				// ボイスの再生状態をFINISHEDからNONEに変更 
				voiceStateType = VOICE_STATE_TYPE.STATE_NONE;
			}
			break;
		}
	}

	/// <summary>
	/// BGMとボイスの再生状態を更新する。
	/// </summary>
	void UpdateVoiceBgmState(VOICE_STATE_TYPE voiceState)
	{
		// 再生されているボイスの状態に応じて、BGMの再生状態を取得する。
		switch(voiceBgmStateType)
		{
		case VOICE_BGM_STATE_TYPE.STATE_NONE: // 初期化
			// Any voice state other than NONE starts the duck, including REQUEST before the voice
			// can be heard.
			if(VOICE_STATE_TYPE.STATE_NONE != voiceState)
			{
				// BGMの再生状態が不明。BGMの再生状態が未知の場合は、BGMフェードアウト中に変更しておく。
				if(null != this.startVoiceBgmAction)
				{
					startVoiceBgmAction();
					voiceBgmStateType = VOICE_BGM_STATE_TYPE.STATE_BGM_FADEOUT;
				}
			}
			break;
		case VOICE_BGM_STATE_TYPE.STATE_BGM_FADEOUT: // フェードアウト中
			// SoundChannelのステータス取得がまだ不明なため固定。
			voiceBgmStateType = VOICE_BGM_STATE_TYPE.STATE_BGM_IDLE;
			break;
		case VOICE_BGM_STATE_TYPE.STATE_BGM_IDLE: // BGM停止中
			if(VOICE_STATE_TYPE.STATE_FINISHED == voiceState)
			{
				if(null != this.endVoiceBgmAction)
				{
					endVoiceBgmAction();
				}
				voiceBgmStateType = VOICE_BGM_STATE_TYPE.STATE_BGM_FADEIN;
			}
			break;
		case VOICE_BGM_STATE_TYPE.STATE_BGM_FADEIN: // フェードイン中
			// SoundChannelのステータス取得がまだ不明なため固定。
			voiceBgmStateType = VOICE_BGM_STATE_TYPE.STATE_VOICE_FINISHED;
			break;
		case VOICE_BGM_STATE_TYPE.STATE_VOICE_FINISHED:
			if(null != finishedVoiceBgmAction)
			{
				finishedVoiceBgmAction();
			}
			voiceBgmStateType = VOICE_BGM_STATE_TYPE.STATE_NONE;
			break;
		}
	}

	/// <summary>
	/// BGMを停止処理に入った時のコールバック
	/// </summary>
	void OnStartVoiceBgmCallback()
	{
		// Fades the playing BGM over 1 s without stopping it, down to voiceBgmVolume. A value of
		// 0.3 holds the BGM at 30%, while 1.0 or 0 gives a floor of 0.
		FadeOutBgm(1.0f, false, voiceBgmVolume);
	}
	
	/// <summary>
	/// BGMを再開処理に入った時のコールバック
	/// </summary>
	void OnEndVoiceBgmCallback()
	{
		// Raises the playing BGM from the same floor back to 1 over 1 s.
		FadeInBgm(1.0f, voiceBgmVolume);
	}
	
	/// <summary>
	/// BGMを再開処理が終わった時のコールバック
	/// </summary>
	void OnFinishedVoiceBgmCallback()
	{
		// 一時退避していたボリュームを元に戻す。
		voiceBgmVolume = 1.0f;
	}

	/// <summary>
	/// 引数で指定した名前のSEが再生中か判定
	/// </summary>
	/// <param name="name">判定を行うSEの名前</param>
	/// <returns>指定SE再生中の場合は true ・ 再生していない場合は false</returns>
	public bool IsPlaying(string name)
	{
		// True while the name is loading, or while any non-blank BGM or SE channel holds it. That
		// includes a channel still waiting out its start delay, so PlayGameBgm does not queue the
		// battle track again during its delay.
		bool isPlaying = false;
		isPlaying = GameModel.Current.AssetLoader.IsLoading(name);
		if (!isPlaying)
		{
			if (this.GetChannel(name) != null)
			{
				isPlaying = true;
			}
		}
		
		return isPlaying;
	}

	#endregion

	/*
	 *
	 * サウンドコントローラ
	 * 
	 */
	#region サウンドコントローラ
	/// <summary>
	/// 再生中のBGMをFadeIn.
	/// </summary>
	public void FadeInBgm(float fadeTime, float usedFadeOutVolume = 0.0f) 
	{
		// Only BGM channels that are currently playing are affected; a BGM still in its delay
		// keeps its own fade.
		foreach(SoundChannel src in bgmSource)
		{
			if(src.IsPlaying())
			{
				src.SetFadeIn(fadeTime, usedFadeOutVolume);
			}
		}
	}
	
	/// <summary>
	/// 再生中のBGMをFadeOut.
	/// </summary>
	public void FadeOutBgm(float fadeTime, bool isStop = true, float fadeOutMinVolume = 0.0f) 
	{
		foreach(SoundChannel src in bgmSource)
		{
			if(src.IsPlaying())
			{
				src.SetFadeOut(fadeTime, isStop, fadeOutMinVolume);
			}
		}
	}

	/// <summary>
	/// 現在鳴らしているマスターの音量を変更する
	/// </summary>
	public void ChangeVolume()
	{
		foreach(SoundChannel src in bgmSource)
		{
			src.SetVolumeChange();
		}
		foreach(SoundChannel src in seSource)
		{
			src.SetVolumeChange();
		}
	}

	/*
	 *
	 * サウンド初期化。
	 * SEとBGMのチャンネルを初期化する。
	 * 
	 */
	private void InitSound(GameObject soundObject)
	{
		// SE channels are created before BGM channels, using the serialized counts at Awake time.
		for (int i = 0; i < SEChannels; i++)
		{
			seSource.Add(new SoundChannel(this.gameObject, soundObject));
		}
		for (int i = 0; i < BGMChannels; i++)
		{
			bgmSource.Add(new SoundChannel(this.gameObject, soundObject));
		}
	}

	/*
	 * 
	 * 実装済AudioClip取得
	 * 
	 * UnityEditor実装済リストのAudioClip検索
	 * 
	 */
	private AudioClip GetImplantAudioClip(string name)
	{
		if(null == this.implantAudioClip)
		{
			return null;
		}

		foreach(AudioClip audioClip in this.implantAudioClip)
		{
			// Exact, case-sensitive match, unlike the case-insensitive channel lookup; the first
			// match wins.
			if(audioClip.name == name)
			{
				return audioClip;
			}
		}
		
		return null;
	}
	#endregion

	/*
	 * 
	 * サウンド更新処理
	 * 
	 */
	#region サウンド更新処理
	private void Update()
	{
		// The voice state runs first, so the fades it requests take effect in this frame's channel
		// updates.
		UpdateVoiceProcess();
		_update(bgmSource);
		_update(seSource);
	}

	private void _update(List<SoundChannel> sources)
	{
		foreach(SoundChannel src in sources)
		{
			src.Update();
		}
	}
	#endregion

	/*
	 * 
	 * ボイス再生フラグ
	 * 
	 */
	#region Voice再生フラグ
	// ボイスコールバック用アクション(BGM再生)
	private Action startVoiceBgmAction = null;
	private Action endVoiceBgmAction = null;
	private Action finishedVoiceBgmAction = null;
		
	// ステータス種別
	private enum VOICE_STATE_TYPE
	{
		/// <summary>
		/// Voice lifecycle: NONE → REQUEST → PLAYING → FINISHED → NONE, stepped once per frame.
		/// </summary>
		STATE_NONE,
		STATE_REQUEST,
		STATE_PLAYING,
		STATE_FINISHED,
	}
	// ボイス・BGMステータス種別
	private enum	VOICE_BGM_STATE_TYPE
	{
		/// <summary>
		/// Declaration order matters: StopVoiceForcibly tests the range from STATE_BGM_FADEOUT to
		/// STATE_BGM_IDLE.
		/// </summary>
		STATE_NONE,
		STATE_BGM_FADEOUT ,		// BGMフェードアウト中
		STATE_BGM_IDLE,			// BGM停止中
		STATE_BGM_FADEIN,		// BGMフェードイン中
		STATE_VOICE_FINISHED	// ボイス再生終了
	}
	private VOICE_BGM_STATE_TYPE voiceBgmStateType	= VOICE_BGM_STATE_TYPE.STATE_NONE;
	private VOICE_STATE_TYPE 	 voiceStateType 	= VOICE_STATE_TYPE.STATE_NONE;
	// ボイス再生中のボイス用ボリューム
	private float 	voiceBgmVolume;
#endregion
}
