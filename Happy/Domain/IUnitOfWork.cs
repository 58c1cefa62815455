using System;

namespace Happy.Domain{
    /// <summary>
    /// 工作单元,当工作单元提交时会同步对象的变化到仓储
    /// </summary>
    public interface IUnitOfWork:IDisposable{
        /// <summary>
        /// 刷新
        /// </summary>
        void Flush();
        /// <summary>
        /// 清除
        /// </summary>
        /// <exception cref="InvalidOperationException">当工作单元已提交时抛出异常</exception>
        void Clear();
    }
}
