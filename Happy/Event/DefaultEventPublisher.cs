/*
 * Publishes events by running the interceptor attributes declared on the event's type and then the
 * event's subscribers, all inside one transaction scope. Publish builds an EventPublishContext
 * whose final step first runs every synchronous subscriber resolved from ServiceLocator.Current
 * and then queues the asynchronous subscribers on the thread pool. The publisher also holds a
 * per-instance service dictionary that interceptors reach through the context. Services such as
 * the offline event queue must therefore be added before the first Publish that needs them.
 */
using System;
using System.Collections.Generic;
using Happy.Event.Internal;
using System.Threading;
using Happy.Infrastructure.ExtentionMethods;
using Common.Logging;
using System.Transactions;
using CommonServiceLocator;

namespace Happy.Event
{
    /// <summary>
    /// 默认事件发布器
    /// </summary>
    internal sealed class DefaultEventPublisher : IEventPublisher
    {
        /// <summary>
        /// Keyed by the generic type argument given to AddService, not by the service's runtime
        /// type, so lookups must use the same T.
        /// </summary>
        private readonly Dictionary<Type, Object> _services = new Dictionary<Type, object>();

        /// <summary>
        /// 事件发布具体实现
        /// </summary>
        /// <typeparam name="TEvent"></typeparam>
        /// <param name="event"></param>
        public void Publish<TEvent>(TEvent @event) where TEvent : IEvent
        {
            Check.MustNotNull(@event, "event");

            // The context is built before the scope opens, and interceptor attributes are read
            // from the event's runtime type at this point.
            EventPublishContext eventPublishContext = CreateEventPublishContext(@event);
            // Required joins an ambient transaction when one exists and otherwise starts a new
            // one. If an interceptor or a synchronous subscriber throws, Complete is skipped and
            // disposing the scope rolls the transaction back.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required))
            {
                // Starts the chain; nothing further runs unless each interceptor in turn calls
                // ExecuteNext.
                eventPublishContext.ExecuteNext();

                scope.Complete();
            }
        }

        /// <summary>
        /// 给事件发布器添加一个服务
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="service"></param>
        /// <returns></returns>
        /// <remarks>
        /// 这样在EventInterceptorAttribute中可以获取事件发布器注入的服务。
        /// </remarks>
        public IEventPublisher AddService<T>(T service)
        {
            // Uses indexer assignment, so adding a second service under the same T replaces the
            // first instead of throwing.
            _services[typeof(T)] = service;

            // Returning the publisher lets several AddService calls be chained.
            return this;
        }

        /// <summary>
        /// 从事件发布器中获取指定的服务
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetService<T>()
        {
            // Throws KeyNotFoundException when nothing was added under T; for example, a service
            // added with AddService<MSMQOfflineEventQueue>(q) isn't found by
            // GetService<IOfflineEventQueue>().
            return (T)_services[typeof(T)];
        }

        private EventPublishContext CreateEventPublishContext<TEvent>(TEvent @event) where TEvent : IEvent
        {
            // The lambda is the chain's final step and runs only after every interceptor has
            // passed control on.
            return new EventPublishContext(this, @event, () =>
            {
                this.ExecuteSyncEventSubscribers(@event);
                // Runs only after all synchronous subscribers have returned, so a failing
                // synchronous subscriber keeps the asynchronous ones from being queued.
                this.ExecuteAsyncEventSubscribers(@event);
            });
        }

        /// <summary>
        /// 执行同步事件订阅者
        /// </summary>
        /// <typeparam name="TEvent"></typeparam>
        /// <param name="event"></param>
        private void ExecuteSyncEventSubscribers<TEvent>(TEvent @event) where TEvent : IEvent
        {
            IEnumerable<ISyncEventSubscriber<TEvent>> syncEventSubscribers = GetSyncEventSubscribers<TEvent>();
            foreach (var syncEventSubscriber in syncEventSubscribers)
            {
                syncEventSubscriber.Handle(@event);
            }
        }

        /// <summary>
        /// 异步执行事件订阅者
        /// </summary>
        /// <typeparam name="TEvent"></typeparam>
        /// <param name="event"></param>
        /// <remarks>异步调用示例：http://msdn.microsoft.com/zh-cn/library/h339syd0(v=vs.80).aspx </remarks>
        private void ExecuteAsyncEventSubscribers<TEvent>(TEvent @event) where TEvent : IEvent
        {
            // Subscribers are resolved on the publishing thread; only the Handle calls move to a
            // pool thread, and Publish doesn't wait for them.
            IEnumerable<IAsyncEventSubscriber<TEvent>> asyncEventSubscribers = GetAsyncEventSubscribers<TEvent>();
            ThreadPool.QueueUserWorkItem(delegate
            {
                foreach (var eventSubscriber in asyncEventSubscribers)
                {
                    // Each subscriber is isolated: a failure is logged as Fatal with the
                    // subscriber's type name, and the loop continues with the next one.
                    try
                    {
                        eventSubscriber.Handle(@event);
                    }
                    catch (Exception ex)
                    {
                        string fatalMessage = string.Format(Resource.Messages.Error_AsyncEventSubscriberExecuteFailure,
                          eventSubscriber.GetType().FullName);
                        LogManager.GetCurrentClassLogger().Fatal(fatalMessage, ex);
                    }
                }
            });
        }

        /// <summary>
        /// 获取同步事件订阅者
        /// </summary>
        /// <typeparam name="TEvent"></typeparam>
        /// <returns></returns>
        private IEnumerable<ISyncEventSubscriber<TEvent>> GetSyncEventSubscribers<TEvent>() where TEvent : IEvent
        {
            Check.MustNotNull(ServiceLocator.Current, "ServiceLocator.Current"); 
            // Resolved for the TEvent of the Publish call, not for the event's runtime type.
            return ServiceLocator.Current.GetAllInstances<ISyncEventSubscriber<TEvent>>();
        }

        /// <summary>
        /// 获取指定事件的异步订阅者
        /// </summary>
        /// <typeparam name="TEvent"></typeparam>
        /// <returns></returns>
        private IEnumerable<IAsyncEventSubscriber<TEvent>> GetAsyncEventSubscribers<TEvent>() where TEvent : IEvent
        {
            Check.MustNotNull(ServiceLocator.Current, "ServiceLocator.Current"); 
            return ServiceLocator.Current.GetAllInstances<IAsyncEventSubscriber<TEvent>>();
        }
    }
}
