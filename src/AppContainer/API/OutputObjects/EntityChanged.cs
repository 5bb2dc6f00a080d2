/*
 * Event arguments naming which engine input element changed and which of its properties; both
 * fields are public and can be reassigned.
 */
using Sts.Engine;
using System;
using System.Text.Json.Serialization;

namespace AppContainer.API.OutputObjects
{
    public class EntityChanged : EventArgs
    {
        public InputElementBase inputElement;
        public string propertyName;

        public EntityChanged(InputElementBase inputElement, string propertyName)
        {
            this.inputElement = inputElement;
            this.propertyName = propertyName;
        }
    }

}
