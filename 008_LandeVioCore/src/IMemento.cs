namespace LandeVio.Core
{
	/// <summary>
	/// 捕獲したデータを保存する責任があるオブジェクトを表します。
	/// </summary>
	public interface IMemento<T>
	{
		/// <summary>
		/// このメメントが保持する状態を指定した対象に復元し、元に戻すためのメメントを返します。
		/// </summary>
		IMemento<T> Restore(T target);
	}
}
