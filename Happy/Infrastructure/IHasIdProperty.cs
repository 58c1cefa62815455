using System;

namespace Happy.Infrastructure{
	/// <summary>
	/// 具有id属性
	/// </summary>
	/// <typeparam name="TId">标识类型</typeparam>
	public interface IHasIdProperty<TId>{
		/// <summary>
		/// 标识
		/// </summary>
		TId Id { get; }}
}
