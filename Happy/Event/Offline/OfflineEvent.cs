using Newtonsoft.Json;
using System;

namespace Happy.Event.Offline
{
    /// <summary>
    /// 离线事件
    /// 
    /// 使用离线事件时,需注意两点:
    /// 
    /// *事件内容必须可JSON序列化
    /// *事件的订阅者无法获取回滚的事物,强制约定位AggrateRoot的操做只能在创建事件时
    ///  将所需的数据固化到业务事件中,而不能依赖"惰性加载".
    /// </summary>
    public sealed class OfflineEvent
    {
        /// <summary>
        /// 事件类型名称
        /// </summary>
        public string EventType { get; set; }

        /// <summary>
        /// 事件内容体
        /// </summary>
        public string EventBody { get; set; }

        /// <summary>
        /// 转换成事件对象
        /// </summary>
        /// <returns></returns>
        internal IEvent ToEvent()
        {
            // The type is resolved from its assembly-qualified name in the receiving process. A
            // body that does not deserialize to an IEvent yields null.
            return JsonConvert.DeserializeObject(EventBody, Type.GetType(EventType)) as IEvent;
        }

        /// <summary>
        /// 通过事件对象创建离线事件
        /// </summary>
        /// <param name="event"></param>
        /// <returns></returns>
        internal static OfflineEvent Create(IEvent @event)
        {
            // The assembly-qualified name lets the processor find the type in another assembly.
            // The body holds only what Json.NET serializes, so the event must be
            // JSON-serializable.
            return new OfflineEvent()
            {
                EventType = @event.GetType().AssemblyQualifiedName,
                EventBody = JsonConvert.SerializeObject(@event)
            };
        }
    }
}
