/*
 * Typed callback message: the constructors pass sender, target and notification text to
 * NotificationMessageWithCallback, and Execute hands one typed value to the stored callback.
 */
namespace Dravadex.Fx
{
    using System;

    internal class NotificationMessageAction<TCallbackParameter> : NotificationMessageWithCallback
    {
        public NotificationMessageAction(string notification, Action<TCallbackParameter> callback) : 
            base(notification, callback)
        {
        }

        public NotificationMessageAction(object sender, string notification, Action<TCallbackParameter> callback) :
            base(sender, notification, callback)
        {
        }

        public NotificationMessageAction(object sender, object target, string notification, Action<TCallbackParameter> callback) : 
            base(sender, target, notification, callback)
        {
        }

        public void Execute(TCallbackParameter parameter)
        {
            // Wraps the parameter as the only element of an argument array, so the callback
            // receives exactly one argument of type TCallbackParameter.
            base.Execute(new object[] { parameter });
        }
    }
}
