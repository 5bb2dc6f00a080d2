/*
 * Single call that turns an engine NotificationValue into a notification.
 */
using Sts.Engine;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications
{
    public interface INotificationControl
    {
        void CreateNotification(NotificationValue value);
    }
}
