/*
 * Internal notification view with a title and a NotificationValue; it declares PropertyChanged
 * directly instead of inheriting INotifyPropertyChanged.
 */
using Sts.Engine;
using System.ComponentModel;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter
{
    internal interface ICpdNotification
    {
        string Title { get; }
        NotificationValue Value { get; }
        event PropertyChangedEventHandler PropertyChanged;
    }
}
