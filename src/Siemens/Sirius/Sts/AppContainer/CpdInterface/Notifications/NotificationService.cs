/*
 * Routes notifications raised by the engine elements either to subscribed callbacks or to the
 * notification control. The constructor wraps the adapter's elements in a CpdNotification and
 * listens to its PropertyChanged. On each change it reads the current notification value and
 * passes its text to every subscription whose topic matches. When none match, it creates a general
 * notification instead. Subscriptions are kept in a plain list, so callbacks run in the order they
 * were added.
 */
using Siemens.Sirius.Sts.AppContainer.Middleware;
using Sts.Engine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications
{
    public class NotificationTopic
    {
        public NotificationTopic(string notificationId, string fieldId)
        {
            NotificationId = notificationId;
            FieldId = fieldId;
        }

        public string NotificationId { get; }
        public string FieldId { get; }
    }

    public class NotificationService : INotificationService
    {
        private List<Tuple<NotificationTopic, Action<string>>> handlers;
        private readonly INotificationControl notificationControl;
        private readonly CpdAdapter.ICpdNotification cpdNotification;

        public NotificationService(IEngineAdapter engineAdapter, INotificationControl notificationControl)
        {
            handlers = new List<Tuple<NotificationTopic, Action<string>>>();
            cpdNotification = new CpdAdapter.CpdNotification(engineAdapter.Elements);
            this.notificationControl = notificationControl;
            cpdNotification.PropertyChanged += CpdNotification_PropertyChanged;
        }

        private void CpdNotification_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The event arguments are ignored; matching uses cpdNotification.Value as it stands
            // when the event fires.
            var matchingHandlers = handlers.Where(x => MatchNotification(x.Item1, cpdNotification.Value)).ToList();

            if (matchingHandlers.Count > 0)
            {
                matchingHandlers.ForEach(handler => handler.Item2(cpdNotification.Value.Text));
            }
            else
            {
                notificationControl.CreateNotification(cpdNotification.Value);
            }
        }

        /// <summary>
        /// Both IDs must be equal, and the field ID must be non-null and non-empty on both sides. A
        /// topic with a null FieldId, or a notification with FieldId "", never matches, so such
        /// notifications always go to notificationControl.
        /// </summary>
        private bool MatchNotification(NotificationTopic topic, NotificationValue value)
        {
            var notificationIdMatches = topic.NotificationId == value.NotificationId;
            var fieldIdMatches = topic.FieldId != null &&
                value.FieldId != null &&
                value.FieldId != "" &&
                topic.FieldId == value.FieldId;

            return notificationIdMatches && fieldIdMatches;
        }

        public void Subscribe(NotificationTopic notificationTopic, Action<string> action)
        {
            // Duplicates are not checked: subscribing the same topic and action twice makes the
            // action run twice for each matching notification.
            handlers.Add(new Tuple<NotificationTopic, Action<string>>(notificationTopic, action));
        }

        public void Unsubscribe(NotificationTopic notificationTopic, Action<string> action)
        {
            throw new NotImplementedException();
        }
    }
}
