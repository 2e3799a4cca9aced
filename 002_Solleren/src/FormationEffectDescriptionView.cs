/*
 * Guide panel that only supplies the formation effect description title.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using UnityEngine;

public class FormationEffectDescriptionView : CommonGuidePanel {

	protected override string GetBackgroundTitle()
	{
		return TermDefinition.Instance.FormationEffectDescriptionDialog;
	}
}
