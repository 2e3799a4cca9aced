/*
 * Ability popup panel. Awake places one AbilityDetail under the ability background, and Start sets
 * the title and the close button. SetDetail passes a card on to that AbilityDetail, and a tap on
 * close dismisses the UIPanel.
 */
using UnityEngine;
using Solleren.TSS.UICommon;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// カードのアビリティ表示
/// </summary>
public class CardAbilityDetailView : MonoBehaviour {

	[SerializeField]
	private CommonPanelBackground background;

	[SerializeField]
	private GameObject abilityDetailItemPrefab;

	[SerializeField]
	private UISlicedSprite abilityBackground;
	private AbilityDetail abilityDetail;

	private static readonly Vector3 abilityDetailPosition = new Vector3(0,-40,-0.2f);


	void Awake()
	{
		// SetDetail depends on Awake having created abilityDetail; before that the field is null.
		abilityDetail = Utility.Instantiate(abilityBackground.gameObject, abilityDetailItemPrefab).GetComponent<AbilityDetail>();
		abilityDetail.transform.localPosition = abilityDetailPosition;
	}
	
	private void Start()
	{
		background.Title = TermDefinition.Instance.Ability;
		background.CloseButton.SetInputDelegate(OnCloseButton);
	}

	/// <summary>
	/// Sets the detail.
	/// </summary>
	/// <param name="pair">Pair.</param>
	public void SetDetail(CardMasterPair pair)
	{
		abilityDetail.SetData(pair);
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		// Only TAP events dismiss the panel. Other pointer events on the close button are ignored.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			this.GetComponent<UIPanel>().Dismiss();
		}
	}
}
