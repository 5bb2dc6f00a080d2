/*
 * Pairs an engine input element of any value type with the validation message published for its
 * id. Two topics, required value and out of range with units, are subscribed in the constructor
 * and routed to NotificationMessage. Engine changes are re-raised for Value, DisplayText and
 * NotificationMessage. Value has no setter, so the engine element is never written from here.
 */
using System.ComponentModel;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications;
using Sts.Engine;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter
{
    /// <summary>
    /// Read-only view of any engine input element plus the validation messages for its id.
    /// </summary>
    public class CpdReadonlyElement<T> : INotifyPropertyChanged
    {
        /// <summary>
        /// Not readonly, unlike the service field, but only assigned in the constructor.
        /// </summary>
        private InputElement<T> inputElement;
        private readonly INotificationService notificationService;
        private string m_NotificationMessage;

        public event PropertyChangedEventHandler PropertyChanged;

        public string DisplayText
        {
            get
            {
                return inputElement.DisplayText;
            }
        }

        public T Value
        {
            get
            {
                return inputElement.Value;
            }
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

        public CpdReadonlyElement(InputElement<T> inputElement, INotificationService notificationService)
        {
            this.inputElement = inputElement;
            this.inputElement.PropertyChanged += InputElement_PropertyChanged;
            this.notificationService = notificationService;
            this.notificationService.Subscribe(new NotificationTopic("Error_ValueIsRequired", inputElement.Id), NotificationHandle);
            this.notificationService.Subscribe(new NotificationTopic("Error_ValueOutOfRangeWithUnits", inputElement.Id), NotificationHandle);
        }

        private void InputElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DisplayText)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NotificationMessage)));
        }

        private void NotificationHandle(string message)
        {
            // Unlike the numeric adapter, there is no blanking first. The setter raises one event
            // and the line below a second, so a repeated identical message still raises both.
            NotificationMessage = message;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NotificationMessage)));
        }
    }
}
