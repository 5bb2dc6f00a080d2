/*
 * Pairs an engine collection element with a text input element holding the id of the selected
 * item, and presents them as a mapped item sequence and a selection id. The caller's mapping
 * function turns the collection element into items of type T. Changes on the collection raise
 * Collection, and changes on the id element raise SelectionId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications;
using Sts.Engine;
using Sts.Engine.VirtualUI;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter
{
    public class CpdCollection<U, T> : INotifyPropertyChanged
    {
        private CollectionElement<U> collectionElement;
        private TextInputElement selectedItemId;
        private Func<CollectionElement<U>, IEnumerable<T>> mapper;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The mapper runs again on every read, so each change notification yields a freshly mapped
        /// sequence; nothing is cached here.
        /// </summary>
        public IEnumerable<T> Collection => mapper(collectionElement);

        public string SelectionId
        {
            get
            {
                return selectedItemId.Value;
            }
            set
            {
                // The id goes to the engine as given, with no comparison against the current value
                // or the collection's items.
                selectedItemId.UpdateValue(value);
            }
        }
        
        private CpdCollection() {}

        public CpdCollection(CollectionElement<U> collectionElement, TextInputElement selectedItemId, Func<CollectionElement<U>, IEnumerable<T>> mappingFunction)
        {
            this.collectionElement = collectionElement;
            this.collectionElement.PropertyChanged += CollectionElement_PropertyChanged;
            this.selectedItemId = selectedItemId;
            this.selectedItemId.PropertyChanged += SelectedItemId_PropertyChanged;
            mapper = mappingFunction;
        }

        private void SelectedItemId_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SelectionId)));
        }

        private void CollectionElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Collection)));
        }
    }
}
