/*
 * Runs the options screen. It loads saved volumes from PlayerPrefs into the sliders, writes each
 * slider change back to PlayerPrefs and SoundManager, and offers buttons that move to other
 * scenes. Debug builds and builds with stealth login enabled get extra buttons made from a shared
 * prefab, and debug builds also get one that cycles the configured base URLs. On Android it shows
 * an on/off choice for the dialog alert option held by the WebViewController. SaveOptions flushes
 * preferences and reinitialises sound before each scene change this class makes.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;

public class OptionController : MonoBehaviour
{
	// PlayerPrefs Key群
	public const string keyMASTER = "MasterSound";
	public const string keyBGM = "BGM";
	public const string keySE  = "SE";
	// 音量がなかったときのデフォルト値
	private const float defaultValue = 0.8f;
	
	[SerializeField] private UISlider masterSoundSlider;
	[SerializeField] private SpriteText masterSoundText;
	[SerializeField] private UISlider BGMSlider;
	[SerializeField] private SpriteText BGMText;
	[SerializeField] private UISlider SESlider;
	[SerializeField] private SpriteText SEText;
	[SerializeField] private UIRadioBtn DialogNotificationOnButton;
	[SerializeField] private UIRadioBtn DialogNotificationOffButton;
	[SerializeField] private SpriteText DialogNotificationText;
	[SerializeField] private UIButton backButton;
	[SerializeField] private UIButton clearLogButton;
	[SerializeField] private UIButton LogoutButton;
	[SerializeField] private UIButton AboutButton;
	[SerializeField] private GameObject commonButtonPrefab;
	[SerializeField] private UIButton staffCreditButton;
	[SerializeField] private GameObject staffCreditPrefab;

	/// <summary>
	/// Set only in debug builds and read by the base URL handler; the null check keeps Start from
	/// creating a second button.
	/// </summary>
	private GameObject ChangeBaseURLButton = null;
	
	void Awake()
	{
		LogoutButton.Hide(true);
	}
	
	void Start()
	{
		GameModel.Current.SceneChanger.AdjustScreen();
		if(GameModel.Current.MobageMode) {
		} else {
			LogoutButton.Hide(true);
			GameModel.Current.SceneChanger.FadeIn();
		}
		// GetVolume writes straight into each slider's defaultValue, which is then copied to
		// Value, and a missing key gives 0.8.
		GetVolume(out masterSoundSlider.defaultValue, out BGMSlider.defaultValue, out SESlider.defaultValue);
		masterSoundSlider.Value = masterSoundSlider.defaultValue;
		BGMSlider.Value = BGMSlider.defaultValue;
		SESlider.Value = SESlider.defaultValue;
		masterSoundSlider.SetValueChangedDelegate(MasterSoundSliderDelegate);
		BGMSlider.SetValueChangedDelegate(BGMSliderDelegate);
		SESlider.SetValueChangedDelegate(SESliderDelegate);
		backButton.SetInputDelegate(BackButtonDelegate);
		backButton.Text = TermDefinition.Instance.Back;
				
		clearLogButton.Hide(true);
		// The force login button appears when either condition holds. In a non-debug build, the
		// clear log button shown here is hidden again further down.
		if (GameModel.Current.Config.IsStealthLoginEnabled || UnityEngine.Debug.isDebugBuild)
		{
			GameObject obj = (GameObject)Instantiate(commonButtonPrefab, new Vector3(-4f, 100f, -0.1f), Quaternion.identity);
			var forceLoginButton = obj.GetComponent<UIButton>();
			forceLoginButton.SetInputDelegate(ForceLoginSceneDelegate);
			forceLoginButton.Text = "Force\nLogin";
			clearLogButton.Hide(false);
			clearLogButton.Text = TermDefinition.Instance.ClearUserLog;
			clearLogButton.SetInputDelegate(ClearLogButtonDelegate);
		}
		
		if(Debug.isDebugBuild) {
			if(ChangeBaseURLButton == null) {
				ChangeBaseURLButton = (GameObject)Instantiate(commonButtonPrefab, new Vector3(0f, -45f, -5f), Quaternion.identity);
				var Button = ChangeBaseURLButton.GetComponent<UIButton>();
				Button.SetInputDelegate(BaseUrlChangeBtnDelegate);
				// The label shows the current base URL, and the button is widened to the text's
				// total width.
				Button.Text = GameModel.Current.Config.BaseURL[GameModel.Current.Config.CurrentBaseUrlIndex];
				Button.width = Button.GetComponentInChildren<SpriteText>().TotalWidth;
	
				// With only one URL there is nothing to cycle, so the button is disabled.
				if(GameModel.Current.Config.BaseURL.Count == 1) {
					Button.controlIsEnabled = false;
				}
			}
		} else {
		 	clearLogButton.Hide(true);
		}
		
		if(GameModel.Current.MobageMode) {
			LogoutButton.SetInputDelegate(LogoutButtonDelegate);
			LogoutButton.Text = TermDefinition.Instance.ClearUserLog;
			AboutButton.SetInputDelegate(AboutButtonDelegate);
			AboutButton.Text = TermDefinition.Instance.GameInquire;
		}
		
		AboutButton.Hide(!GameModel.Current.MobageMode);
	
		masterSoundText.Text = TermDefinition.Instance.MasterSound;
		BGMText.Text  = TermDefinition.Instance.BGM;
		SEText.Text  = TermDefinition.Instance.SE;
		
		// Only Android shows the dialog alert choice. The On button starts from the saved
		// WebViewController option and the Off button from its inverse.
		if (Application.platform == RuntimePlatform.Android)
		{
			DialogNotificationText.Text = TermDefinition.Instance.DialogNotification;
			DialogNotificationOnButton.Text = TermDefinition.Instance.On;
			DialogNotificationOffButton.Text = TermDefinition.Instance.Off;
			bool opt = GameModel.Current.WebViewController.GetDialogAlertOption();
			DialogNotificationOnButton.Value = opt;
			DialogNotificationOffButton.Value = !opt;
		}
		else
		{
			DialogNotificationText.Text = string.Empty;
			DialogNotificationOnButton.Hide(true);
			DialogNotificationOffButton.Hide(true);
		}
		
		staffCreditButton.Text = TermDefinition.Instance.StaffCreditButton;
		staffCreditButton.SetInputDelegate(StaffCreditButtonDeledate);
		// From here on, the staff credit button, the BGM and SE sliders and their labels are
		// hidden, and the master label is replaced with the BGM term, so the master slider is the
		// only visible volume control.
		staffCreditButton.Hide(true);
		SESlider.Hide(true);
		SEText.Text = string.Empty;
		BGMSlider.Hide(true);
		BGMText.Text = string.Empty;
		masterSoundText.Text = TermDefinition.Instance.BGM;
		BGMSlider.Value = 1.0f;
	}
	
	/// <summary>
	/// Reads each volume from PlayerPrefs and falls back to 0.8 when a key has never been saved.
	/// Because the method is static, it can be called without an instance.
	/// </summary>
	public static void GetVolume(out float masterVolume, out float bgmVolume, out float seVolume)
	{
		seVolume = PlayerPrefs.HasKey(keySE) ? PlayerPrefs.GetFloat(keySE) : defaultValue;
		bgmVolume = PlayerPrefs.HasKey(keyBGM) ? PlayerPrefs.GetFloat(keyBGM) : defaultValue;
		masterVolume = PlayerPrefs.HasKey(keyMASTER) ? PlayerPrefs.GetFloat(keyMASTER) : defaultValue;
	}
		
	/// <summary>
	/// Each slider handler stores only its own key but passes all three current slider values to
	/// SoundManager, so the other two are resent unchanged.
	/// </summary>
	private void MasterSoundSliderDelegate(IUIObject obj)
	{
		PlayerPrefs.SetFloat(keyMASTER, masterSoundSlider.Value);
		SoundManager.Instance.VolumeChange(masterSoundSlider.Value, BGMSlider.Value, SESlider.Value);
	}
	
	private void BGMSliderDelegate(IUIObject obj)
	{
		PlayerPrefs.SetFloat(keyBGM, BGMSlider.Value);
		SoundManager.Instance.VolumeChange(masterSoundSlider.Value, BGMSlider.Value, SESlider.Value);
	}
	
	private void SESliderDelegate(IUIObject obj)
	{
		PlayerPrefs.SetFloat(keySE, SESlider.Value);
		SoundManager.Instance.VolumeChange(masterSoundSlider.Value, BGMSlider.Value, SESlider.Value);
	}
	
	private void ClearLogButtonDelegate(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			SaveOptions();
			GameModel.Current.SceneChanger.Change("ClearUserLog");
		}
	}
	
	private void BackButtonDelegate(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			SaveOptions();
			GameModel.Current.SceneChanger.Change("Title");
		}
	}
	
	private void ForceLoginSceneDelegate(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			SaveOptions();
			GameModel.Current.SceneChanger.Change("ForceLogin");
		}
	}
	
	/// <summary>
	/// Advances the configured base URL index and wraps to zero past the end; with three URLs,
	/// index 2 becomes 3 and then 0. The label and width are refreshed after
	/// ResetHtmlAndAPIBaseURL.
	/// </summary>
	private void BaseUrlChangeBtnDelegate(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameModel.Current.Config.CurrentBaseUrlIndex++;
			if(GameModel.Current.Config.CurrentBaseUrlIndex >= GameModel.Current.Config.BaseURL.Count) {
				GameModel.Current.Config.CurrentBaseUrlIndex = 0;
			}
			GameModel.Current.ResetHtmlAndAPIBaseURL();
			var Button = ChangeBaseURLButton.GetComponent<UIButton>();
			Button.Text = GameModel.Current.Config.BaseURL[GameModel.Current.Config.CurrentBaseUrlIndex];
			Button.width = Button.GetComponentInChildren<SpriteText>().TotalWidth;
		}
	}
	
	private void LogoutButtonDelegate(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			SaveOptions();
		}
	}
	
	private void AboutButtonDelegate(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
		}
	}
	
	private void StaffCreditButtonDeledate(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Instantiate(staffCreditPrefab, new Vector3(0f, 0f, -100f), Quaternion.identity);
		}
	}
	
	/// <summary>
	/// PlayerPrefs.Save flushes the values set by the slider handlers to disk. The Android dialog
	/// option is written only here, so it is stored only when leaving through a button that calls
	/// this.
	/// </summary>
	private void SaveOptions()
	{
		PlayerPrefs.Save();
		SoundManager.Instance.VolumeInitialize();
		if (Application.platform == RuntimePlatform.Android)
			GameModel.Current.WebViewController.SetDialogAlertOption(DialogNotificationOnButton.Value);
	}
}
