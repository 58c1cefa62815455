namespace Happy.Event
{
    /// <summary>
    /// 用于统一处理事件的异步处理框架 
    /// 
    /// 使用说明：
    /// 
    /// 1.使用事件总线发布事件
    /// 
    ///     eventPublisher.Publish(...);
    /// 
    /// 2.定义事件订阅者，实现ISyncEventSubscriber接口或IAsyncEventSubscriber接口,按状态分离的代码思想处理事件.
    /// 
    /// 3.可选的为事件添加拦截器
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
