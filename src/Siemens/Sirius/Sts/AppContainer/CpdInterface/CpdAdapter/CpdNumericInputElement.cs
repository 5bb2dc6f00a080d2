/*
 * Adapts an engine numeric input element, whose value travels as a string, for binding, and adds
 * the validation message the notification service publishes for it. Two topics, required value and
 * out of range with units, are subscribed under the element's id, and both feed
 * NotificationMessage. Engine changes are re-raised as changes to Value, DisplayText,
 * NotificationMessage, IsVisible and IsEnabled. Writes go to the engine through UpdateValue only
 * when the text differs.
 */
using System.ComponentModel;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications;
using Sts.Engine;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter
{
    public class CpdNumericInputElement : ICpdElementAdapter<string>, INotifyPropertyChanged
    {
        private readonly NumericInputElement numericInputElement;
        private readonly INotificationService notificationService;
        /// <summary>
        /// Holds the latest message from either subscribed topic; within this class it is only
        /// written by NotificationHandle.
        /// </summary>
        private string m_NotificationMessage;

        public event PropertyChangedEventHandler PropertyChanged;

        private CpdNumericInputElement() { }

        public CpdNumericInputElement(NumericInputElement numericInputElement, INotificationService notificationService)
        {
            this.numericInputElement = numericInputElement;
            this.numericInputElement.PropertyChanged += NumericInputElement_PropertyChanged;
            this.notificationService = notificationService;
            this.notificationService.Subscribe(new NotificationTopic("Error_ValueIsRequired", this.numericInputElement.Id), NotificationHandle);
            this.notificationService.Subscribe(new NotificationTopic("Error_ValueOutOfRangeWithUnits", this.numericInputElement.Id), NotificationHandle);
        }

        private void NumericInputElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DisplayText)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NotificationMessage)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisible)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsEnabled)));
        }

        public string NotificationMessage
        {
            get
            {
                return m_NotificationMessage;
            }
            internal set
            {
                m_NotificationMessage = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NotificationMessage)));
            }
        }

        public string DisplayText
        {
            get
            {
                return numericInputElement.DisplayText;
            }
        }

        public bool IsVisible => numericInputElement.IsVisible;

        public bool IsEnabled => numericInputElement.IsEnabled;
        public string Value
        {
            get => numericInputElement.Value;
            set
            {
                // The comparison is ordinal string equality, so "5" and "5.0" count as different
                // and both reach the engine.
                if (Value.Equals(value))
                {
                    return;
                }
                numericInputElement.UpdateValue(value);
            }
        }

        private void NotificationHandle(string message)
        {
            // Blanking first makes observers see two setter events, empty and then the message, so
            // a repeat of the same message still appears as a fresh change. The extra raise below
            // adds a third event.
            NotificationMessage = string.Empty;
            NotificationMessage = message;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NotificationMessage)));
        }
    }
}
