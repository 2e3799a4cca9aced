using UnityEngine;

/// <summary>
/// カードイラストの全画面表示
/// </summary>
public class CardFullScreenIllust : MonoBehaviour
{
	/// <summary>
	/// カードイラスト用プレハブ
	/// </summary>
	[SerializeField]
	GameObject cardIllustPrefab;

	/// <summary>
	/// カードイラスト
	/// </summary>
	CardIllustView cardIllustView;

	/// <summary>
	/// 表示するカード番号
	/// </summary>
	int cardNumber;

	/// <summary>
	/// 表示するイラストのスキルレベル
	/// </summary>
	int level;

	/// <summary>
	/// 各種値のセット
	/// </summary>
	/// <param name="cardNumber"></param>
	/// <param name="level"></param>
	public void SetParams(int cardNumber, int level)
	{
		this.cardNumber = cardNumber;
		this.level = level;
		// Changing the card hides the old illustration until ShowFullScreenIllust opens it again
		// with the new values.
		if (cardIllustView != null)
		{
			Utility.SetActiveRecursively(cardIllustView.gameObject, false);
		}
	}
	/// <summary>
	/// 全画面表示 
	/// </summary>
	/// <param name="mat">イラストのマテリアル</param>
	public void ShowFullScreenIllust(Material mat)
	{
		if (cardIllustView == null)
		{
			cardIllustView = Utility.InstantiateGetComponent<CardIllustView>(gameObject, cardIllustPrefab);
			// The illustration is rotated 90 degrees about z to fill the screen; the same rotation
			// is used by the detail popup's full-screen view.
			cardIllustView.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
		}
		cardIllustView.Open(cardNumber, level, mat);
	}
}
