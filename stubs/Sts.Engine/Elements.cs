// Stand-in for the calculation engine that the application container hosts. The real engine can't
// be had here; these element types carry only what the container calls, written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using STS_3RW.Helpers;

namespace Sts.Engine
{
    /// <summary>
    /// One field of the engine's virtual user interface, addressed by its id.
    /// </summary>
    public abstract class InputElementBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected InputElementBase(string id, string displayText, bool readOnly)
        {
            Id = id;
            DisplayText = displayText;
            ReadOnly = readOnly;
        }

        public string Id { get; }
        public bool ReadOnly { get; }
        public string DisplayText { get; }
        public bool IsVisible { get; } = true;
        public bool IsEnabled { get; } = true;

        /// <summary>
        /// Set by the engine on the elements that report refused values.
        /// </summary>
        internal NotificationElement Notifications { get; set; }

        public abstract void UpdateValue(string value);

        internal abstract void Reset();

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class InputElement<T> : InputElementBase
    {
        private readonly T defaultValue;

        internal InputElement(string id, string displayText, T value, bool readOnly)
            : base(id, displayText, readOnly)
        {
            defaultValue = value;
            Value = value;
        }

        public T Value { get; private set; }

        /// <summary>
        /// Text that doesn't convert to T throws, and the value stays.
        /// </summary>
        public override void UpdateValue(string value)
        {
            Set((T)Convert.ChangeType(value, typeof(T), DoubleExtensions.Culture));
        }

        internal void Set(T value)
        {
            Value = value;
            OnPropertyChanged(nameof(Value));
        }

        internal override void Reset()
        {
            Set(defaultValue);
        }
    }

    /// <summary>
    /// A number held as invariant text, checked against its range before it is taken.
    /// </summary>
    public class NumericInputElement : InputElement<string>
    {
        private readonly double minimum;
        private readonly double maximum;
        private readonly string unit;

        internal NumericInputElement(string id, string displayText, string value, double minimum, double maximum, string unit, int allowedDecimalDigits, bool readOnly)
            : base(id, displayText, value, readOnly)
        {
            this.minimum = minimum;
            this.maximum = maximum;
            this.unit = unit;
            AllowedDecimalDigits = allowedDecimalDigits;
        }

        public int AllowedDecimalDigits { get; }

        /// <summary>
        /// Digits allowed for a given value; null where the fixed AllowedDecimalDigits applies.
        /// </summary>
        public Func<double, int> CalculateAllowedDecimalDigits { get; internal set; }

        public override void UpdateValue(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                Notifications.Raise("Error", "Error_ValueIsRequired", Id);
                return;
            }

            if (!double.TryParse(value, NumberStyles.Float, DoubleExtensions.Culture, out double number) || number < minimum || number > maximum)
            {
                Notifications.Raise("Error", "Error_ValueOutOfRangeWithUnits", Id, minimum, maximum, unit);
                return;
            }

            base.UpdateValue(value);
        }
    }

    public class BooleanInputElement : InputElement<bool>
    {
        internal BooleanInputElement(string id, string displayText, bool value, bool readOnly)
            : base(id, displayText, value, readOnly)
        {
        }

        public void UpdateValue(bool value)
        {
            Set(value);
        }
    }

    /// <summary>
    /// Value is the chosen item's key; each item pairs a key with the text shown for it.
    /// </summary>
    public class ListInputElement : InputElement<string>
    {
        internal ListInputElement(string id, string displayText, List<KeyValuePair<string, string>> items, string value)
            : base(id, displayText, value, false)
        {
            Items = items;
        }

        public List<KeyValuePair<string, string>> Items { get; }

        public List<KeyValuePair<string, string>> ItemsDetails => Items;

        public override void UpdateValue(string value)
        {
            if (!Items.Exists(item => item.Key == value))
            {
                throw new ArgumentException($"'{value}' is not an item of {Id}.");
            }

            base.UpdateValue(value);
        }
    }

    public class ChartElement : InputElement<List<Sts.Engine.VirtualUI.ChartSeriesElement>>
    {
        internal ChartElement(string id, string displayText)
            : base(id, displayText, new List<Sts.Engine.VirtualUI.ChartSeriesElement>(), true)
        {
        }
    }

    public class NotificationValue
    {
        internal NotificationValue(string type, string notificationId, string fieldId, string text)
        {
            Type = type;
            NotificationId = notificationId;
            FieldId = fieldId;
            Text = text;
        }

        /// <summary>
        /// "Information", "Warning" or "Error".
        /// </summary>
        public string Type { get; }
        public string NotificationId { get; }
        /// <summary>
        /// Id of the element that the notification is about; null when it is about no field.
        /// </summary>
        public string FieldId { get; }
        public string Text { get; }
    }

    /// <summary>
    /// Holds the engine's latest notification; each new one raises a change of Value.
    /// </summary>
    public class NotificationElement : InputElement<NotificationValue>
    {
        private readonly CultureInfo culture;

        internal NotificationElement(string id, CultureInfo culture)
            : base(id, string.Empty, new NotificationValue(string.Empty, string.Empty, null, string.Empty), true)
        {
            this.culture = culture;
        }

        /// <summary>
        /// The text is the notification id's localized text with the arguments filled in.
        /// </summary>
        internal void Raise(string type, string notificationId, string fieldId, params object[] arguments)
        {
            var text = string.Format(DoubleExtensions.Culture, LocalizationHelper.GetString(notificationId, culture), arguments);
            Set(new NotificationValue(type, notificationId, fieldId, text));
        }
    }

    /// <summary>
    /// One soft starter found for the inputs, each value an element of its own.
    /// </summary>
    public class SoftStarterElement
    {
        internal SoftStarterElement(string id, string articleNumber, int maxNumStartsPerHour, double ratedCurrent, string overloadClass, bool isOverloadClassApplicable,
            int thermalLoadPercentage, int realStartingTime, string family, bool hasAdditionalFan, bool isInsideDelta)
        {
            IdElement = Part("Id", id);
            ArticleNumber = Part(nameof(ArticleNumber), articleNumber);
            MaxNumStartsPerHour = Part(nameof(MaxNumStartsPerHour), maxNumStartsPerHour);
            RatedCurrent = Part(nameof(RatedCurrent), ratedCurrent);
            OverloadClass = Part(nameof(OverloadClass), overloadClass);
            IsOverloadClassApplicable = Part(nameof(IsOverloadClassApplicable), isOverloadClassApplicable);
            ThermalLoadPercentage = Part(nameof(ThermalLoadPercentage), thermalLoadPercentage);
            RealStartingTime = Part(nameof(RealStartingTime), realStartingTime);
            Family = Part(nameof(Family), family);
            HasAdditionalFan = Part(nameof(HasAdditionalFan), hasAdditionalFan);
            IsInsideDelta = Part(nameof(IsInsideDelta), isInsideDelta);

            InputElement<T> Part<T>(string name, T value) => new InputElement<T>($"SelectionTab.SoftStarters.{id}.{name}", name, value, true);
        }

        public InputElement<string> IdElement { get; }
        public InputElement<string> ArticleNumber { get; }
        public InputElement<int> MaxNumStartsPerHour { get; }
        public InputElement<double> RatedCurrent { get; }
        public InputElement<string> OverloadClass { get; }
        public InputElement<bool> IsOverloadClassApplicable { get; }
        public InputElement<int> ThermalLoadPercentage { get; }
        public InputElement<int> RealStartingTime { get; }
        public InputElement<string> Family { get; }
        public InputElement<bool> HasAdditionalFan { get; }
        public InputElement<bool> IsInsideDelta { get; }
    }
}
