namespace Solleren.TSS.Models.Tasks
{
    /// <summary>
    /// 保存機能を持ったキャッシュのインターフェイス
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IStorageCache<T>
    {
        /// <summary>
        /// キャッシュの中身を返す
        /// </summary>
        /// <returns></returns>
        T Read();

        /// <summary>
        /// キャッシュに書き込む
        /// </summary>
        /// <param name="obj"></param>
        void Write(T obj);

        /// <summary>
        /// キャッシュのバージョン
        /// </summary>
        string Version { get; set; }

        /// <summary>
        /// キャッシュを削除する
        /// </summary>
        void Clear();
    }
}
