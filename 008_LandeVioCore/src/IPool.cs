namespace LandeVio.Core
{
    /// <summary>
    /// プールするアイテムを表すインターフェイスです。
    /// </summary>
    public interface IPool<T>
    {
        /// <summary>
        /// プールからアイテムを取り出します。
        /// </summary>
        /// <returns>プールしているアイテム。</returns>
        T Take();

        /// <summary>
        /// プールにアイテムを戻します。
        /// </summary>
        /// <param name="t">プールしているアイテム。</param>
        void Return(T t);
    }
}
