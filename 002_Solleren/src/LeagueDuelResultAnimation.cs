/*
 * Handles end-of-animation calls: one enables the next button on a parent LeagueDuelResultView,
 * the other shows the final result on this object. Either call does nothing if its component is
 * missing.
 */
using UnityEngine;

public class LeagueDuelResultAnimation : MonoBehaviour 
{
	void ResultAnimationFinished()
	{
		var resultView = transform.parent.GetComponent<LeagueDuelResultView>();
		if (resultView != null) {
			resultView.SetNextButtonState(true);
		}
	}

	void FinalResultAnimationFinished()
	{
		var finaleResultView = GetComponent<LeagueDuelFinalResultView>();
		if (finaleResultView != null) {
			finaleResultView.ShowFinalResult();
		}
	}
}
