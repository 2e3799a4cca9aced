using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// 用語定義。CommonObject と同じ GameObject に置き、Initialize で用語集を読み込む
/// </summary>
public class TermDefinition : MonoBehaviour
{
	/// <summary>
	/// The terms table; null until the first Initialize.
	/// </summary>
	public static Terms Instance { get; private set; }

	[SerializeField]
	private TextAsset termDefinitionText;

	/// <summary>
	/// Loads the terms table once: from the assigned text asset, else from Resources "TermDefinition".
	/// </summary>
	public void Initialize()
	{
		if (Instance != null) return;
		var asset = this.termDefinitionText ?? (TextAsset)Resources.Load("TermDefinition");
		var terms = new Terms();
		terms.Load(asset.text);
		Instance = terms;
	}
}
