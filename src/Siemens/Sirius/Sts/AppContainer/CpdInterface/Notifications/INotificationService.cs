/*
 * Callbacks taking a string, keyed by topic. Keep the delegate passed to Subscribe so the same one
 * can be handed to Unsubscribe.
 */
using System;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications
{
    public interface INotificationService
    {
        void Subscribe(NotificationTopic notificationTopic, Action<string> action);
        void Unsubscribe(NotificationTopic notificationTopic, Action<string> action);
    }
}
