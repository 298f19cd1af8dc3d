namespace Dravadex.Fx
{
    /// <summary>
    /// A message that carries only its text tag.
    /// </summary>
    internal class NotificationMessage : MessageBase
    {
        public string Notification
        {
            get;
            private set;
        }

        public NotificationMessage(string notification)
        {
            Notification = notification;
        }
    }
}
