/*
 * Fills a level-up confirmation with current and next production side by side; Initialize takes
 * both sets of values and writes each into its resource row with a rate suffix.
 */
using UnityEngine;

public class LevelupConfirmView : MonoBehaviour
{
	[SerializeField] SpriteText _header;
	[SerializeField] SpriteText _beforeText;
	[SerializeField] ResourceCountView _beforeMoney;
	[SerializeField] ResourceCountView _beforeMana;
	[SerializeField] ResourceCountView _beforeCrystal;
	[SerializeField] SpriteText _afterText;
	[SerializeField] ResourceCountView _afterMoney;
	[SerializeField] ResourceCountView _afterMana;
	[SerializeField] ResourceCountView _afterCrystal;

	public void Initialize(int beforeMoney, int beforeMana, int beforeCrystal, int afterMoney, int afterMana, int afterCrystal)
	{
		// The header starts with a line break and an inline tag before the resource-count term.
		_header.Text = "\n[#24162A]" + TermDefinition.Instance.ProductionResourceNum;
		_beforeText.Text = TermDefinition.Instance.CurrentProduction;
		// Gold and mana are shown per hour ("/h") and crystal per day ("/d"); for example, 120
		// gold becomes "120/h".
		_beforeMoney.SetData(ResourceCountView.ImageType.Gold, beforeMoney + "/h");
		_beforeMana.SetData(ResourceCountView.ImageType.Mana, beforeMana + "/h");
		_beforeCrystal.SetData(ResourceCountView.ImageType.Crystal, beforeCrystal + "/d");
		_afterText.Text = TermDefinition.Instance.NextProduction;
		_afterMoney.SetData(ResourceCountView.ImageType.Gold, afterMoney + "/h");
		_afterMana.SetData(ResourceCountView.ImageType.Mana, afterMana + "/h");
		_afterCrystal.SetData(ResourceCountView.ImageType.Crystal, afterCrystal + "/d");
	}
}
