/*
 * Messages tagged with a notification string. The plain one sets only the tag and leaves Sender
 * and Target null. The generic one also carries typed content, and optionally a sender and a
 * target.
 */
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

    /// <summary>
    /// The tag is set after GenericMessage stores content, sender and target, and no constructor
    /// changes it later.
    /// </summary>
    internal class NotificationMessage<T> : GenericMessage<T>
    {
        public string Notification
        {
            get;
            private set;
        }

        public NotificationMessage(T content, string notification)
            : base(content)
        {
            Notification = notification;
        }

        public NotificationMessage(object sender, T content, string notification)
            : base(sender, content)
        {
            Notification = notification;
        }

        public NotificationMessage(object sender, object target, T content, string notification)
            : base(sender, target, content)
        {
            Notification = notification;
        }
    }
}
