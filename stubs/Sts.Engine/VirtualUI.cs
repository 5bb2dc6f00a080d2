// Stand-in for the calculation engine that the application container hosts: the text, chart series
// and collection elements of its virtual user interface, written from the container's callers.
using System.Collections.Generic;

namespace Sts.Engine.VirtualUI
{
    /// <summary>
    /// Free text; a maximum length above zero refuses longer text.
    /// </summary>
    public class TextInputElement : InputElement<string>
    {
        private readonly int maximumLength;

        internal TextInputElement(string id, string displayText, string value, int maximumLength, bool readOnly)
            : base(id, displayText, value, readOnly)
        {
            this.maximumLength = maximumLength;
        }

        public override void UpdateValue(string value)
        {
            if (maximumLength > 0 && value != null && value.Length > maximumLength)
            {
                Notifications.Raise("Error", "Error_CharacterLimitPassed", Id, maximumLength);
                return;
            }

            base.UpdateValue(value);
        }
    }

    /// <summary>
    /// One curve of a chart, as points of x and y.
    /// </summary>
    public class ChartSeriesElement
    {
        internal ChartSeriesElement(List<KeyValuePair<double, double>> points)
        {
            Points = points;
        }

        public List<KeyValuePair<double, double>> Points { get; }
    }

    public class CollectionElement<T> : InputElement<List<T>>
    {
        internal CollectionElement(string id, string displayText)
            : base(id, displayText, new List<T>(), true)
        {
        }
    }
}
