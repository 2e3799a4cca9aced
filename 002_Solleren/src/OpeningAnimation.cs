/*
 * Plays the opening as a chain of animation clips, OPAnimation01 through OPAnimation06, showing
 * and hiding illustrations between them and laying out sentence text line by line. StartAnimation
 * plays the first clip after one second. Nothing in this class calls the step methods, and each
 * end method plays the following clip. Each start method splits a TermDefinition sentence on '%'
 * and runs StepText, which places one text prefab per segment below the previous one. AnimationEnd
 * stops every running coroutine, logs the end event and changes to the WorldSelection scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.Models;

public class OpeningAnimation : MonoBehaviour
{
	[SerializeField] GameObject openingTextPrefab;
	[SerializeField] SpriteText firstSentence;
	[SerializeField] SimpleSprite illust01;
	[SerializeField] SimpleSprite illust02;
	[SerializeField] SimpleSprite illust03;
	[SerializeField] SimpleSprite titleCall;
	[SerializeField] ParticleSystem textEffect;
	[SerializeField] ParticleSystem titleEffect;
	/// <summary>
	/// Holds the text objects created by StepText, and each StepText run destroys them before
	/// laying out new lines.
	/// </summary>
	List<GameObject> textObjectList = new List<GameObject>();
	
	void Start()
	{
		GameModel.Current.KpiDriver.LogEvent("OpeningStart");
		StartCoroutine(StartAnimation());
	}
	
	private string[] SetMessage( string text )
	{
		return text.Split( '%' );
	}
	
	/// <summary>
	/// Runs until stopped: after the last segment it keeps looping through waits without spawning
	/// anything, so only StopAllCoroutines ends it. For "A%\n%B" at y 140 it places A at 140, the
	/// newline at 114 and B at 88, waiting 2, 0.5 and 2 seconds after each.
	/// </summary>
	IEnumerator StepText( string[] sentence, Vector3 pos )
	{
		int i = 0;
		float y = pos.y;
		float sec = 1.5f;
		DestoryTextObjects();
		while(true) {
			if (sentence.Length > i) {
				GameObject obj = Instantiate(openingTextPrefab) as GameObject;
				obj.transform.parent = transform;
				obj.transform.localPosition = new Vector3(pos.x, y, pos.z);
		        SpriteText sp = obj.GetComponentInChildren<SpriteText>();
				var text = sentence[i];
				sec = (text == "\n" ? 0.5f : 2f);
				sp.Text = text;
				textObjectList.Add(obj);
				y -= 26;
				i++;
			}
			yield return new WaitForSeconds(sec);
		}
	}
	
	private void DestoryTextObjects()
	{
		foreach(GameObject obj in textObjectList) {
			Destroy(obj);
		}
	}
	
	IEnumerator StartAnimation()
	{
		yield return new WaitForSeconds(1);
		firstSentence.Text = TermDefinition.Instance.OpeningFirstSentence;
		animation.Play("OPAnimation01");
		textEffect.Play();
	}
	
	private void FirstSentenceEnd()
	{
		firstSentence.Hide(true);
		textEffect.Clear();
		textEffect.Stop();
		illust01.Hide(false);
		animation.Play("OPAnimation02");
	}
	
	private void SecondSentenceStart()
	{
		var text = TermDefinition.Instance.OpeningSecondSentence;
		var pos = new Vector3(0, 140, -2.1f);
		string[] sentence = SetMessage(text);
		StartCoroutine(StepText(sentence, pos));
	}
	
	private void SecondSentenceEnd()
	{
		illust01.Hide(true);
		animation.Play("OPAnimation03");
	}
	
	private void ThirdSentenceStart()
	{
		var text = TermDefinition.Instance.OpeningThirdSentence;
		var pos = new Vector3(0, 26, -3.1f);
		string[] sentence = SetMessage(text);
		StartCoroutine(StepText(sentence, pos));
	}
	
	private void ThirdSentenceEnd()
	{
		illust02.Hide(false);
		animation.Play("OPAnimation04");
	}
	
	private void FourthSentenceStart()
	{
		var text = TermDefinition.Instance.OpeningFourthSentence;
		var pos = new Vector3(0, 56, -4.1f);
		string[] sentence = SetMessage(text);
		StartCoroutine(StepText(sentence, pos));
	}
	
	private void FourthSentenceEnd()
	{
		DestoryTextObjects();
		illust02.Hide(true);
		illust03.Hide(false);
		animation.Play("OPAnimation05");
	}
	
	private void FifthSentenceStart()
	{
		var text = TermDefinition.Instance.OpeningFifthSentence;
		var pos = new Vector3(0, 26, -5.1f);
		string[] sentence = SetMessage(text);
		StartCoroutine(StepText(sentence, pos));
	}
	
	private void FifthSentenceEnd()
	{
		illust03.Hide(true);
		titleCall.Hide(false);
		animation.Play("OPAnimation06");
		titleEffect.Play();
		
		var text = string.Empty;
		var pos = new Vector3(0, 0, 0);
		// Splitting an empty string yields one empty segment, so this run clears the earlier text
		// objects and places a single blank line.
		string[] sentence = SetMessage(text);
		StartCoroutine(StepText(sentence, pos));
	}
	
	private void AnimationEnd()
	{
		titleEffect.Clear();
		titleEffect.Stop();
		// Ends every StepText loop that is still waiting, since none of them finishes by itself.
		StopAllCoroutines();
		GameModel.Current.KpiDriver.LogEvent("OpeningEnd");
		GameModel.Current.SceneChanger.Change("WorldSelection");
	}
}
