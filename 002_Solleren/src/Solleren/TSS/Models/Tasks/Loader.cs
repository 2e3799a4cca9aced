using System;
using System.Collections;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models.Tasks
{
    /// <summary>
    /// マスターデータの取得デリゲート
    /// </summary>
    /// <typeparam name="T">取得データ</typeparam>
    /// <param name="success">成功時のCB(第1引数に取得したデータを渡して実行)</param>
    /// <param name="fail">失敗時のCB(失敗時に行う処理)</param>
    /// <returns></returns>
    public delegate IEnumerator Loader<T>(Action<T> success, RpcoderErrorHandler fail);
}
