namespace Happy.Domain
{
    /// <summary>
    /// 仓储操作
    /// </summary>
    /// <typeparam name="TAggregateRoot">聚合根</typeparam>
	/// <typeparam name="TId">ID类型</typeparam>
	public interface IRepository<TAggregateRoot, in TId> : IRepository where TAggregateRoot : IAggregateRoot<TId>
    {
		/// <summary>
		/// 是否已托管
		/// </summary>
		/// <param name="item">聚合根</param>
		bool Contains(TAggregateRoot item);
		/// <summary>
		/// 保存一个聚合根
		/// </summary>
		/// <param name="item">聚合根</param>
		void Save(TAggregateRoot item);
		/// <summary>
		/// 更新一个聚合根
		/// </summary>
		/// <param name="item">聚合根</param>
		void Update(TAggregateRoot item);
		/// <summary>
		/// 删除一个聚合根
		/// </summary>
		/// <param name="item">聚合根</param>
		void Delete(TAggregateRoot item);
		/// <summary>
		/// 合并一个游离的托管
		/// </summary>
		/// <param name="item">聚合根</param>
		void Merge(TAggregateRoot item);
		/// <summary>
		/// 游离一个聚合根
		/// </summary>
		/// <param name="item">聚合根</param>
		void Detach(TAggregateRoot item);
		/// <summary>
		/// 附加一个游离的聚合根
		/// </summary>
		/// <param name="item">聚合根</param>
		void Attach(TAggregateRoot item);
		/// <summary>
		/// 读取一个聚合根
		/// </summary>
		/// <param name="id">聚合根标识</param>
		TAggregateRoot Load(TId id);
		/// <summary>
		/// 刷新一个聚合根
		/// </summary>
		/// <param name="item">聚合根</param>
		void Refresh(TAggregateRoot item);
		/// <summary>
		/// 获取工作单元
		/// </summary>
		IUnitOfWork UnitOfWork { get; }
    }
}
