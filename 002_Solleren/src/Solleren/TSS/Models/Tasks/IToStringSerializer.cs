namespace Solleren.TSS.Models.Tasks
{
    /// <summary>
    /// FlatCacheを外部に保存する際にシリアライズ・デシリアライズを行うインターフェイス
    /// </summary>
    /// <typeparam name="T">整形前データ</typeparam>
    public interface IToStringSerializer<T>
    {
        /// <summary>
        /// 文字列に整形する
        /// </summary>
        /// <param name="value">整形前データ</param>
        /// <returns>文字列データ</returns>
        string ToString(T value);

        /// <summary>
        /// 文字列からデータを復元する
        // </summary>
        /// <param name="serialized">整形前データ</param>
        /// <returns>整形後データ</returns>
        T Parse(string serialized);
    }
}
