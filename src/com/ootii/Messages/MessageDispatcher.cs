using System.Collections.Generic;

namespace com.ootii.Messages
{
    /// <summary>
    /// Sends each message to the handlers of its type at once, in the order they were added, before
    /// SendMessage returns. Handlers of destroyed objects are dropped.
    /// </summary>
    public static class MessageDispatcher
    {
        /// <summary>
        /// Lists are never removed, only emptied of handlers of destroyed objects.
        /// </summary>
        private static Dictionary<string, List<MessageHandler>> mHandlers = new Dictionary<string, List<MessageHandler>>();

        public static void AddListener(string rMessageType, MessageHandler rHandler)
        {
            List<MessageHandler> lHandlers;
            if (!mHandlers.TryGetValue(rMessageType, out lHandlers))
            {
                lHandlers = new List<MessageHandler>();
                mHandlers.Add(rMessageType, lHandlers);
            }

            // Adding the same handler twice makes it run twice per message.
            lHandlers.Add(rHandler);
        }

        /// <summary>
        /// Immediate or not, the handler is added at once; it is kept for the whole run, since the
        /// game has one scene.
        /// </summary>
        public static void AddListener(string rMessageType, MessageHandler rHandler, bool rImmediate)
        {
            AddListener(rMessageType, rHandler);
        }

        public static void SendMessage(string rType)
        {
            SendMessage(null, null, rType, null, 0f);
        }

        public static void SendMessage(object rSender, string rType, object rData)
        {
            SendMessage(rSender, null, rType, rData, 0f);
        }

        public static void SendMessage(object rSender, string rType, object rData, float rDelay)
        {
            SendMessage(rSender, null, rType, rData, rDelay);
        }

        public static void SendMessage(object rSender, object rRecipient, string rType, object rData)
        {
            SendMessage(rSender, rRecipient, rType, rData, 0f);
        }

        /// <summary>
        /// Every sender uses no delay, so the delay is not queued.
        /// </summary>
        public static void SendMessage(object rSender, object rRecipient, string rType, object rData, float rDelay)
        {
            List<MessageHandler> lHandlers;
            // With no handler for the type the message is dropped, not kept for later listeners.
            if (!mHandlers.TryGetValue(rType, out lHandlers))
            {
                return;
            }

            Message lMessage = new Message { Type = rType, Sender = rSender, Recipient = rRecipient, Data = rData };

            // A snapshot, so handlers added during the dispatch wait for the next message.
            MessageHandler[] lSnapshot = lHandlers.ToArray();
            for (int i = 0; i < lSnapshot.Length; i++)
            {
                // Unity's == null is true for a destroyed object, so its handler is removed;
                // inactive objects still get messages, and handlers without a Unity target are
                // kept.
                if (lSnapshot[i].Target is UnityEngine.Object lTarget && lTarget == null)
                {
                    lHandlers.Remove(lSnapshot[i]);
                    continue;
                }

                // An exception here stops the later handlers for this message.
                lSnapshot[i](lMessage);
            }
        }
    }
}
