/*
 * Format with one placeholder, {0}, naming the subscriber that failed.
 */
namespace Happy.Resource
{
    internal static class Messages
    {
        internal const string Error_AsyncEventSubscriberExecuteFailure = "异步事件订阅者（{0}）执行失败。";
    }
}
