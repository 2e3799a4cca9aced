/*
 * Header and caution texts for the world-list screen. SetData fills both texts with the card
 * count, and ClearString empties them. TakeOverWorldController calls ClearString on the
 * single-world path, where the list is skipped.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class TakeOverWorldView : MonoBehaviour
{
	/**
	 * ヘッダメッセージのスプライトテキスト
	 */
	[SerializeField]
	SpriteText headerMessage;
	
	/**
	 * 注意点のスプライトテキスト
	 */
	[SerializeField]
	SpriteText cautionMessage;

	/**
	 * ビューを設定する
	 * @param	takingOverCardNum	引き継ぎカード枚数
	 */
	public void SetData( int takingOverCardNum )
	{
		headerMessage.Text = "[#24162A]" + TermDefinition.Instance.TakeOverHeaderMessage;
		// takingOverCardNum fills the caution term's {0} slot; for example, 3 puts "3" there.
		cautionMessage.Text = "[#24162A]" + string.Format( TermDefinition.Instance.TakeOverCautionMessage, takingOverCardNum );
	}

	/**
	 * ビューのテキストをクリアする
	 */
	public void ClearString()
	{
		headerMessage.Text = string.Empty;
		cautionMessage.Text = string.Empty;
	}
}
