/*
 * Shows one match row: member and opponent names, their leader icons and a win or lose label. Rows
 * are reused, so SetData first calls Clear, which resets the names, sets the label to a hyphen and
 * returns both sides to full alpha. When a result exists, the losing side's sprites and texts fade
 * to 35% alpha. With no result, both sides stay opaque and the hyphen remains.
 */
using UnityEngine;
using Solleren.TSS.Models;

public class LeagueDuelMatchResultItem : MonoBehaviour
{
	const float alphaValueForLoser = 0.35f;

	[SerializeField]
	SpriteText memberName;
	[SerializeField]
	SpriteText opponentName;
	[SerializeField]
	SpriteText matchResultText;
	[SerializeField]
	GameObject memberLeaderIcon;
	[SerializeField]
	GameObject opponentLeaderIcon;
	[SerializeField]
	GameObject memberObject;
	[SerializeField]
	GameObject opponentObject;

	public void Initialize()
	{
		Clear();
	}

	public void SetData(Solleren.TSS.RPC.LeagueDuelMatchInfo info)
	{
		Clear();

		if (info.Member != null) {
			memberName.Text = info.Member.Name;
			Utility.SetActiveRecursively(memberLeaderIcon, info.Member.IsLeader);
		}

		if (info.Opponent != null) {
			opponentName.Text = info.Opponent.Name;
			Utility.SetActiveRecursively(opponentLeaderIcon, info.Opponent.IsLeader);
		}

		if (info.IsMemberWin.HasValue) {
			if (info.IsMemberWin.Value) {
				matchResultText.Text = TermDefinition.Instance.LeagueDuelMatchWinColored;
				SetAlphaTo(opponentObject, alphaValueForLoser);
			} else {
				matchResultText.Text = TermDefinition.Instance.LeagueDuelMatchLoseColored;
				SetAlphaTo(memberObject, alphaValueForLoser);
			}
		}
	}

	/// <summary>
	/// Only alpha changes; each child keeps its own RGB, so tinted sprites and texts keep their
	/// color.
	/// </summary>
	void SetAlphaTo(GameObject obj, float alpha) 
	{
		var spriteRoots = obj.GetComponentsInChildren<SpriteRoot>();
		foreach (var spriteRoot in spriteRoots) {
			Color color = new Color(spriteRoot.color.r, spriteRoot.color.g, spriteRoot.color.b, alpha);
			spriteRoot.SetColor(color);
		}

		var spriteTexts = obj.GetComponentsInChildren<SpriteText>();
		foreach (var spriteText in spriteTexts) {
			Color color = new Color(spriteText.color.r, spriteText.color.g, spriteText.color.b, alpha);
			spriteText.SetColor(color);
		}
	}

	void Clear() 
	{
		memberName.Text = string.Empty;
		opponentName.Text = string.Empty;
		matchResultText.Text = TermDefinition.Instance.Hyphen;
		SetAlphaTo(memberObject, 1);
		SetAlphaTo(opponentObject, 1);
	}
}
