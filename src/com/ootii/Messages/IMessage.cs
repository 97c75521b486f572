namespace com.ootii.Messages
{
    /// <summary>
    /// A message sent through the MessageDispatcher
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Message type that the listeners are registered for
        /// </summary>
        string Type { get; }

        /// <summary>
        /// Null for messages sent with only a type.
        /// </summary>
        object Sender { get; }

        /// <summary>
        /// Carried as given; some senders put an enum here
        /// </summary>
        object Recipient { get; }

        /// <summary>
        /// Null when the sender gave none.
        /// </summary>
        object Data { get; }
    }
}
