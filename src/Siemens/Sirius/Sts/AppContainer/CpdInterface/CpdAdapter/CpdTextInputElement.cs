/*
 * Adapts an engine text input element for two-way binding, together with the validation message
 * published for its id. The constructor subscribes two topics, value required and character limit
 * passed, under the element's id and routes both to NotificationMessage. Engine changes are
 * re-raised as changes to Value, DisplayText, NotificationMessage, IsVisible and IsEnabled. A
 * write that changes the text clears the current message and then hands the text to the engine
 * through UpdateValue.
 */
using System.ComponentModel;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications;
using Sts.Engine;
using Sts.Engine.VirtualUI;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter
{
    public class CpdTextInputElement : ICpdElementAdapter<string>, INotifyPropertyChanged
    {
        private readonly TextInputElement textInputElement;
        private readonly INotificationService notificationService;
        private string m_NotificationMessage;

        public event PropertyChangedEventHandler PropertyChanged;

        private CpdTextInputElement() { }

        public CpdTextInputElement(TextInputElement textInputElement, INotificationService notificationService)
        {
            this.textInputElement = textInputElement;
            this.textInputElement.PropertyChanged += TextInputElement_PropertyChanged;
            this.notificationService = notificationService;
            notificationService.Subscribe(new NotificationTopic("Error_ValueIsRequired", this.textInputElement.Id), NotificationHandle);
            notificationService.Subscribe(new NotificationTopic("Error_CharacterLimitPassed", this.textInputElement.Id), NotificationHandle);
        }

        private void TextInputElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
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
                return textInputElement.DisplayText;
            }
        }

        public string Value
        {
            get
            {
                return textInputElement.Value;
            }
            set
            {
                // Uses ordinal string comparison, so writing back the same text neither clears the
                // message nor calls the engine.
                if (Value.Equals(value))
                {
                    return;
                }
                // The message is cleared before the engine sees the new text, so a message that
                // applied to the old text disappears. A message published for the new text
                // afterwards sets it again.
                NotificationMessage = string.Empty;
                textInputElement.UpdateValue(value);
            }
        }
        public bool IsVisible => textInputElement.IsVisible;
        public bool IsEnabled => textInputElement.IsEnabled;

        private void NotificationHandle(string message)
        {
            // The setter already raises the change, so each message produces two
            // NotificationMessage events.
            NotificationMessage = message;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NotificationMessage)));
        }
    }
}
