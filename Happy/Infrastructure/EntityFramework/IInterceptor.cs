namespace Happy.Infrastructure.EntityFramework{
	/// <summary>
	/// 拦截器
	/// </summary>
	public interface IInterceptor{
		/// <summary>
		/// 提交之前
		/// </summary>
		/// <param name="unitOfWork">EF工作单元</param>
		/// <remarks>
		/// 此时可以获取到实体的信息以及原始值和当前值信息
		/// </remarks>
		void BeforeFlush(UnitOfWork unitOfWork);
		/// <summary>
		/// 提交之后
		/// </summary>
		/// <param name="unitOfWork">EF工作单元</param>
		void AfterFlush(UnitOfWork unitOfWork);
	}
}
