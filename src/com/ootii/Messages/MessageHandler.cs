namespace com.ootii.Messages
{
    /// <summary>
    /// Handler called when a message of the type it listens for is sent
    /// </summary>
    public delegate void MessageHandler(IMessage rMessage);
}
