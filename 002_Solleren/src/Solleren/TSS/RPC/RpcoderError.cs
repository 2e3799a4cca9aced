using System;

namespace Solleren.TSS.RPC {
	/// <summary>
	/// Client-side error descriptor. ErrorType holds one of the constants below, and TargetScene is
	/// the scene used when the error needs a transition.
	/// </summary>
	public class RpcoderError {
		/// <summary>
		/// リスタートが必要
		/// </summary>
		public const String RESTART = "RESTART";
		/// <summary>
		/// リテンションページに移動
		/// </summary>
		public const String RETENTION = "RETENTION";
		/// <summary>
		/// 指定シーンに遷移
		/// </summary>
		public const String TRANSITION = "TRANSITION";
		/// <summary>
		/// 画面をリロードする
		/// </summary>
		public const String RELOAD = "RELOAD";
		/// <summary>
		/// 画面更新を促す
		/// </summary>
		public const String UPDATE = "UPDATE";
		/// <summary>
		/// Client側で発生したTimeout
		/// 例えば、指定のリクエストがTimeoutした場合にこのエラータイプになる
		/// </summary>
		public const String TIMEOUT = "TIMEOUT";
		/// <summary>
		/// 現在の接続状態で処理を継続できると認められるケースで、Client側に差し戻されたエラーの場合（例：リソース系のエラー）
		/// </summary>
		public const String SESSION_TIMEOUT = "SESSION_TIMEOUT";
		
		/// <summary>
		/// All three values are fixed at construction because the setters are private. Message and
		/// TargetScene may be null when a kind has no use for them.
		/// </summary>
		public RpcoderError (String errorType, String message, String targetScene) {
			ErrorType = errorType;
			Message = message;
			TargetScene = targetScene;
		}
		
		public String ErrorType { get; private set; }
		public String Message { get; private set; }
		public String TargetScene { get; private set; }
	}
} 
