/*
 * Static shortcuts to the SoundManager singleton. Title music stops all sound at once and then
 * loops. Battle music is started only when it is not already playing or queued: everything fades
 * out, and the battle track starts looped after a 3-second delay.
 */
using Solleren.TSS.Models;

/// <summary>
/// SoundManagerの実処理を叩く為のSoundController
/// </summary>
public class SoundController
{
	/// <summary>
	/// タイトル用BGMを鳴らす
	/// </summary>
	public static void PlayTitleBgm()
	{
		SoundManager.Instance.StopAll();
		SoundManager.Instance.PlayBGM(null, "TSS_title_loop", true);
	}

	/// <summary>
	/// ゲーム用BGMを鳴らす
	/// </summary>
	public static void PlayGameBgm()
	{
		if(SoundManager.Instance.IsPlaying("SoundBgm_Battle") == false)
		{
			SoundManager.Instance.StopAndFadeAll();
			SoundManager.Instance.WaitPlayBGM(
				null, "SoundBgm_Battle", 3.0f, true);
		}
	}
}
