/*
 * Adapts a string engine input element for display only. Value returns the element's DisplayText
 * rather than its stored value, and writing it throws NotSupportedException. No change events are
 * forwarded from the engine element, so PropertyChanged is never raised here.
 */
using System;
using System.ComponentModel;
using Sts.Engine;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter
{
    public class CpdInputElement : ICpdElementAdapter<string>, INotifyPropertyChanged
    {
        private readonly InputElement<string> inputElement;

        public event PropertyChangedEventHandler PropertyChanged;

        private CpdInputElement() { }

        public CpdInputElement(InputElement<string> inputElement)
        {
            this.inputElement = inputElement;
        }

        public string DisplayText
        {
            get
            {
                return inputElement.DisplayText;
            }
        }

        public string Value
        {
            get
            {
                return inputElement.DisplayText;
            }
            set
            {
                throw new NotSupportedException();
            }
        }
    }
}
