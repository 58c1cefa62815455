namespace Happy.Infrastructure{
	/// <summary>
	/// The pending change for a record: insert, update or delete.
	/// </summary>
	public enum RecordState{
		/// <summary>
		/// 即将插入
		/// </summary>
		Added,
		/// <summary>
		/// 即将更新
		/// </summary>
		Modified,
		/// <summary>
		/// 即将删除
		/// </summary>
		Deleted}
}
