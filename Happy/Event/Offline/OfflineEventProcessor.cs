/*
 * Consumes offline events from a queue in an endless loop, each inside its own transaction scope.
 * Each event goes to every IOfflineEventSubscriber registered for the event's runtime type.
 * Handlers are found and called by reflection, so subscribers may implement the interface either
 * implicitly or explicitly.
 */
using Happy.Infrastructure.ExtentionMethods;
using CommonServiceLocator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Transactions;

namespace Happy.Event.Offline
{
    /// <summary>
    /// 离线事件处理器
    /// </summary>
    public sealed class OfflineEventProcessor : IOfflineEventProcessor
    {
        private IOfflineEventQueue _offlineEventQueue;
        public OfflineEventProcessor(IOfflineEventQueue offlineEventQueue)
        {
            Check.MustNotNull(offlineEventQueue, "offlineEventQueue");

            _offlineEventQueue = offlineEventQueue;
        }

        public void Start()
        { 
            while (true)
            {
                // There is one scope per message: an exception from a subscriber leaves Start with
                // the scope not completed, so that message's work is rolled back.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required))
                {
                    OfflineEvent offlineEvent = _offlineEventQueue.Receive();
                    // ToEvent deserializes the JSON body into the type named by EventType.
                    ExecuteEvent(offlineEvent.ToEvent());

                    scope.Complete(); 
                }
            }
        }


        /// <summary>
        /// 执行当前事件
        /// </summary>
        /// <param name="event"></param>
        private void ExecuteEvent(IEvent @event)
        {
            IEnumerable<object> eventSubscribers = GetOfflineEventSubscribers(@event);
            foreach (var eventSubscriber in eventSubscribers)
            {
                // Looks for a public Handle whose single parameter is exactly the event's runtime
                // type.
                var methodInfo = eventSubscriber.GetType().GetMethod("Handle", new Type[] { @event.GetType() });
                if (methodInfo == null)//显示实现IOfflineEventSubscriber接口的方式
                {
                    // Explicit implementations are private and carry the interface-qualified name.
                    // For event type Shop.OrderPlaced, that name ends in
                    // "IOfflineEventSubscriber<Shop.OrderPlaced>.Handle"; First throws if no
                    // method matches.
                    methodInfo = eventSubscriber.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                       .First(x => x.Name.EndsWith(string.Format("IOfflineEventSubscriber<{0}>.Handle", @event.GetType().FullName)));
                }
                // Exceptions thrown by Handle arrive wrapped in TargetInvocationException.
                methodInfo.Invoke(eventSubscriber, new object[] { @event });
            }
        }

        /// <summary>
        /// 获取指定事件的离线事件消费者
        /// </summary>
        /// <param name="event"></param>
        /// <returns></returns>
        private IEnumerable<object> GetOfflineEventSubscribers(IEvent @event)
        {
            Check.MustNotNull(ServiceLocator.Current, "ServiceLocator.Current");
            // Closes the open generic over the runtime type, for example
            // IOfflineEventSubscriber<OrderPlaced>, because the static type here is only IEvent.
            Type type = typeof(IOfflineEventSubscriber<>).MakeGenericType(@event.GetType());
            return ServiceLocator.Current.GetAllInstances(type);
        }
    }
}
