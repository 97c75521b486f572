namespace com.ootii.Messages
{
    /// <summary>
    /// The message handed to the listeners
    /// </summary>
    public class Message : IMessage
    {
        /// <summary>
        /// A new message is built for each send.
        /// </summary>
        public string Type { get; set; }

        public object Sender { get; set; }

        public object Recipient { get; set; }

        public object Data { get; set; }
    }
}
