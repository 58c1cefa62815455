/*
 * Offline event queue backed by a private MSMQ queue on the local machine, which is created if it
 * doesn't exist yet. Each OfflineEvent travels as an XML-formatted message. Send writes one
 * message, and Receive waits for a message and reads it back as an OfflineEvent.
 */
using Happy.Event.Offline;
using Happy.Infrastructure.ExtentionMethods;
using System;
using System.Messaging;

namespace Happy.Infrastructure.MSMQ
{
    /// <summary>
    /// 基于MSMQ的离线事件队列
    /// </summary>
    public sealed class MSMQOfflineEventQueue : IOfflineEventQueue
    {
        private readonly MessageQueue _queue;

        public MSMQOfflineEventQueue(string queueName)
        {
            Check.MustNotNullAndNotWhiteSpace(queueName, "queueName");

            _queue = GetQueue(queueName);
        }

        public void Send(OfflineEvent offlineEvent)
        {
            using (MessageQueueTransaction queueTransaction = new MessageQueueTransaction())
            {
                queueTransaction.Begin();

                // The XML formatter serializes the OfflineEvent's public EventType and EventBody
                // strings.
                Message message = new Message(offlineEvent, GetXmlMessageFormatter());
                _queue.Send(message);

                queueTransaction.Commit();
            }
        }

        public OfflineEvent Receive()
        {
            using (MessageQueueTransaction queueTransaction = new MessageQueueTransaction())
            {
                Message message = _queue.Receive();
                // The formatter must be set before Body is read, because reading Body deserializes
                // with it. The as cast yields null for a body of another type.
                message.Formatter = GetXmlMessageFormatter();

                return message.Body as OfflineEvent;
            }
        }

        private static MessageQueue GetQueue(string queueName)
        {
            // "." is the local machine, so queueName "events" becomes ".\private$\events".
            string fullPathQueueName = string.Format(".\\private$\\{0}", queueName);
            if (MessageQueue.Exists(fullPathQueueName))
            {
                return new MessageQueue(fullPathQueueName);
            }
            else
                return MessageQueue.Create(fullPathQueueName);
        }

        private static XmlMessageFormatter GetXmlMessageFormatter()
        {
            // The target type list tells the formatter which type to rebuild from the XML.
            return new XmlMessageFormatter(new Type[] { typeof(OfflineEvent) });
        }
    }
}
