/*
 * Gives bindings the current engine notification and a title chosen by its type. The constructor
 * looks up the notification element and three header text elements by fixed ids in the supplied
 * elements, so the sequence must be a List containing those ids. Only the notification element is
 * watched, and its changes are raised as Value changes. Title has no event of its own and is
 * worked out again from Value.Type on each read.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Sts.Engine;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter
{
    public class CpdNotification : INotifyPropertyChanged, ICpdNotification
    {
        private readonly NotificationElement notificationElement;
        private readonly InputElement<string> infoHeader;
        private readonly InputElement<string> warningHeader;
        private readonly InputElement<string> errorHeader;

        public event PropertyChangedEventHandler PropertyChanged;

        private CpdNotification() { }

        public CpdNotification(IEnumerable<InputElementBase> elements)
        {
            notificationElement = (elements as List<InputElementBase>).Find(element => element.Id == "NotificationElement") as NotificationElement;
            infoHeader = (elements as List<InputElementBase>).Find(element => element.Id == "Notification.InfoHeader") as InputElement<string>;
            warningHeader = (elements as List<InputElementBase>).Find(element => element.Id == "Notification.WarningHeader") as InputElement<string>;
            errorHeader = (elements as List<InputElementBase>).Find(element => element.Id == "Notification.ErrorHeader") as InputElement<string>;
            this.notificationElement.PropertyChanged += NotificationElement_PropertyChanged;
        }

        private void NotificationElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
        }

        public NotificationValue Value
        {
            get
            {
                return notificationElement.Value;
            }
        }

        public string Title
        {
            get
            {
                // A type of "Warning" selects the warning header's text. Any type other than the
                // three listed gets the information header.
                switch (Value.Type)
                {
                    case "Information":
                        return infoHeader.DisplayText;
                    case "Warning":
                        return warningHeader.DisplayText;
                    case "Error":
                        return errorHeader.DisplayText;
                    default: return infoHeader.DisplayText;
                }
            }
        }
    }
}
