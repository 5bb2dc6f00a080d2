/*
 * Presents an engine list element, which stores the key of the chosen item, as a choice by item
 * text. Reads map the stored key to its item text. Writes map the chosen text back to a key before
 * handing it to the engine through UpdateValue. Unknown keys and unknown texts both fall back to
 * the first item, and every change the engine element reports is re-raised for Value, DisplayText,
 * IsVisible and IsEnabled.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Sts.Engine;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter
{
    public class CpdListInputElement : ICpdElementAdapter<string>, INotifyPropertyChanged
    {
        private ListInputElement listInputElement;
        public event PropertyChangedEventHandler PropertyChanged;

        public CpdListInputElement(ListInputElement listInputElement)
        {
            this.listInputElement = listInputElement;
            this.listInputElement.PropertyChanged += ListInputElement_PropertyChanged;
        }

        private void ListInputElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DisplayText)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisible)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsEnabled)));
        }

        public string DisplayText => listInputElement.DisplayText;
        /// <summary>
        /// Only the item texts, in the element's order; the keys are reached through GetKey and
        /// GetValue.
        /// </summary>
        public IEnumerable<string> Items => listInputElement.Items.Select(l => l.Value);
        public IEnumerable<KeyValuePair<string, string>> ItemsWithDetails => listInputElement.ItemsDetails;

        public string Value
        {
            get
            {
                var key = this.listInputElement.Value;
                // With items ("a","Alpha") and ("b","Beta") and a stored key "x", no item matches,
                // so the first item's text "Alpha" is returned.
                if (!listInputElement.Items.Any(k => k.Key == key))
                {
                    return listInputElement.Items.FirstOrDefault().Value;
                }
                return listInputElement.Items.First(k => k.Key == key).Value;
            }
            set
            {
                var key = GetKey(value);
                // Compared against the stored key, so picking the item already chosen sends nothing
                // to the engine, while picking the fallback first item stores its key.
                if (listInputElement.Value == key)
                {
                    return;
                }
                listInputElement.UpdateValue(key);
            }
        }
        public bool IsVisible => listInputElement.IsVisible;
        public bool IsEnabled => listInputElement.IsEnabled;

        /// <summary>
        /// Maps text to key: "Beta" gives "b", and an unknown "Gamma" gives the first key "a". With
        /// no items, First throws InvalidOperationException.
        /// </summary>
        public string GetKey(string value) => listInputElement.Items.Any(k => k.Value == value)
            ? listInputElement.Items.First(k => k.Value == value).Key
            : listInputElement.Items.First().Key;

        public string GetValue(string key) => key != null && listInputElement.Items.Any(k => k.Key == key)
            ? listInputElement.Items.First(k => k.Key == key).Value
            : listInputElement.Items.FirstOrDefault().Value;
    }
}
