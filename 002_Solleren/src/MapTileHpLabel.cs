/*
 * Tile HP display: Awake sets the label to the HP term, SetHPBar writes the bar value, and Hide
 * toggles the object.
 */
using UnityEngine;

public class MapTileHpLabel : MonoBehaviour
{
	[SerializeField] private UIProgressBar hpBar;
	[SerializeField] private SpriteText label;

	private void Awake() {
		label.Text = TermDefinition.Instance.HP;
	}

	public void SetHPBar(float hp) {
		hpBar.Value = hp;
	}
	
	public void Hide(bool hide)
	{
		Utility.SetActive(gameObject, !hide);
	}
}
