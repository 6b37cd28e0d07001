/*
 * Wraps the shared MVVM Light Messenger.Default in one typed Send and Register pair per event.
 * Each nested class pins a private MessageTypes value as the messaging token, so a Send reaches
 * only actions registered through the same nested class, even if two events used the same message
 * class. Callers of the nested classes need neither Messenger nor the tokens, and the recipient
 * passed to Register names the object that owns the registration.
 */
using System;
using GalaSoft.MvvmLight.Messaging;
using Sytebex.Data.Message;

namespace Sytebex.Data
{
    public static class Messages
    {
        /// <summary>
        /// These values serve only as tokens. A boxed enum is compared by value, so each member
        /// forms one separate channel.
        /// </summary>
        private enum MessageTypes
        {
            CalculationStateChanged,
            MeterStatusChanged,
            AssyncProcessingInfo,
            ReportParamUsageUnitChanged
        }

        /// <summary>
        /// Messenger delivers by matching both the message type T and an equal token, so a Send
        /// only reaches Register calls that used the same pair.
        /// </summary>
        private static void SendMessage<T>(T message, MessageTypes type)
        {
            Messenger.Default.Send(message, type);
        }

        private static void RegisterMessage<T>(object recipient, MessageTypes type, Action<T> action)
        {
            Messenger.Default.Register(recipient, type, action, false);
        }

        private static void UnregisterMessage<T>(object recipient, MessageTypes type, Action<T> action)
        {
            Messenger.Default.Unregister(recipient, type, action);
        }

        public static class Event
        {
            public static class CalculationStateChanged
            {
                /// <summary>
                /// This constant ties Send and Register together: both pass it as the token, so
                /// only registrations made through this class see these messages.
                /// </summary>
                private const MessageTypes InnerType = MessageTypes.CalculationStateChanged;

                public static void Send(CalculationStateChangedMessage msg)
                {
                    SendMessage(msg, InnerType);
                }

                /// <summary>
                /// The action runs on every Send of this event that comes after the registration.
                /// </summary>
                public static void Register(object recipient, Action<CalculationStateChangedMessage> action)
                {
                    RegisterMessage(recipient, InnerType, action);
                }
            }

            public static class MeterStatusChanged
            {
                private const MessageTypes InnerType = MessageTypes.MeterStatusChanged;

                public static void Send(MeterStatusChangedMessage msg)
                {
                    SendMessage(msg, InnerType);
                }

                public static void Register(object recipient, Action<MeterStatusChangedMessage> action)
                {
                    RegisterMessage(recipient, InnerType, action);
                }
            }

            public static class AssyncProcessingInfo
            {
                private const MessageTypes InnerType = MessageTypes.AssyncProcessingInfo;

                public static void Send(AssyncProcessingInfoMessage msg)
                {
                    SendMessage(msg, InnerType);
                }

                public static void Register(object recipient, Action<AssyncProcessingInfoMessage> action)
                {
                    RegisterMessage(recipient, InnerType, action);
                }
            }

            public static class ReportParamUsageUnitChanged
            {
                private const MessageTypes InnerType = MessageTypes.ReportParamUsageUnitChanged;

                public static void Send(ReportParamUsageUnitChangedMessage msg)
                {
                    SendMessage(msg, InnerType);
                }

                public static void Register(object recipient, Action<ReportParamUsageUnitChangedMessage> action)
                {
                    RegisterMessage(recipient, InnerType, action);
                }
            }
        }
    }
}
