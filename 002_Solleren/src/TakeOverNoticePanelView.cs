/*
 * Panel showing the take-over notice on a shared background. Start sets the title, SetData writes
 * the card count into the message, and CloseButton exposes the background's close button so a
 * caller can attach its handler.
 */
using UnityEngine;
using Solleren.TSS.Models;

public class TakeOverNoticePanelView : MonoBehaviour
{
	/**
	 * 共通の背景のコントローラ
	 */
	[SerializeField]
	CommonPanelBackground background;

	/**
	 * 説明文を表示するスプライトテキストコントローラ
	 */
	[SerializeField]
	SpriteText noticeMessage;

	/**
	 * 自身のクローズボタン
	 */
	public UIButton CloseButton
	{
		get { return background.CloseButton; }
	}
	
	void Start ()
	{
		background.Title = TermDefinition.Instance.TakeOverNoticeTitle;
	}

	/**
	 * テキストのセットをする
	 * @param	cardNum	カード枚数
	 */
	public void SetData( int cardNum )
	{
		// cardNum fills the term's {0} slot; for example, 5 puts "5" there.
		noticeMessage.Text = "[#24162A]" + string.Format ( TermDefinition.Instance.TakeOverNoticeMessage, cardNum );
	}
}
