/*
 * Wraps an engine boolean input element for binding. Reads go straight through to the wrapped
 * element, and writes reach it through UpdateValue only when the value differs. Any change the
 * engine element reports is re-raised here as changes to Value, DisplayText, IsVisible and
 * IsEnabled, so a binding re-reads all four whatever property changed.
 */
using System.ComponentModel;
using Sts.Engine;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter
{
    public class CpdBooleanInputElement : ICpdElementAdapter<bool>, INotifyPropertyChanged
    {
        private BooleanInputElement booleanInputElement;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Private, so every instance comes from the constructor below that subscribes to the
        /// engine element.
        /// </summary>
        private CpdBooleanInputElement()
        {
        }

        public CpdBooleanInputElement(BooleanInputElement booleanInputElement)
        {
            this.booleanInputElement = booleanInputElement;
            this.booleanInputElement.PropertyChanged += BooleanInputElement_PropertyChanged;
        }

        private void BooleanInputElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DisplayText)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisible)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsEnabled)));
        }

        public string DisplayText => booleanInputElement.DisplayText;

        public bool Value
        {
            get => booleanInputElement.Value;
            set
            {
                // Skips the engine call when the bound control writes back the value it just read.
                if (Value == value)
                {
                    return;
                }

                booleanInputElement.UpdateValue(value);
            }
        }
        public bool IsVisible => booleanInputElement.IsVisible;
        public bool IsEnabled => booleanInputElement.IsEnabled;
    }
}
