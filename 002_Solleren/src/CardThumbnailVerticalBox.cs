using UnityEngine;

/// <summary> カードのサムネイル用壁／縦一列の並び。 </summary>

public class CardThumbnailVerticalBox : MonoBehaviour
{
	/// <summary> 子オブジェクトの個数。 </summary>
	int childCount;
	/// <summary> 縦の間隔。 </summary>
	[SerializeField]
	float itemSpacing = -100.0f;

	/// <summary> コンストラクタ。 </summary>
	CardThumbnailVerticalBox()
	{
		// MonoBehaviours are created by Unity, so this mainly documents the zero start.
		childCount = 0;
	}

	/// <summary> 子オブジェクトを追加。 </summary>
	public void AddItem(GameObject card)
	{
		// 子にする。
		card.transform.parent = transform;
		
		// 配置を調整する。
		var position = card.transform.localPosition;
		position.x = 0;
		position.z = 0;
		// Local position is used, relative to the box: with spacing -100, the third card sits at y = -200
		// and x and z are forced to 0.
		position.y = childCount * itemSpacing;
		card.transform.localPosition = position;
			
		++childCount;
	}
}
