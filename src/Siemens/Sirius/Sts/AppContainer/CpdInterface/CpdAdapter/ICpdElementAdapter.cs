/*
 * Generic element with read-only display text and a settable typed Value, reporting changes
 * through INotifyPropertyChanged.
 */
using System.ComponentModel;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter
{
    public interface ICpdElementAdapter<T> : INotifyPropertyChanged
    {
        string DisplayText { get; }
        T Value { get; set; }
    }
}
