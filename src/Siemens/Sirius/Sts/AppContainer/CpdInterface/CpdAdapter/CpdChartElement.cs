/*
 * Exposes an engine chart element's series list, display text and visibility for binding, as a
 * read-only adapter. Each change the chart element reports is re-raised as changes to Value and
 * DisplayText, which are read from the chart element on demand rather than copied.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications;
using Sts.Engine;
using Sts.Engine.VirtualUI;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter
{
    public class CpdChartElement : ICpdElementAdapter<List<ChartSeriesElement>>, INotifyPropertyChanged
    {
        private ChartElement chartElement;
        private CpdChartElement()
        {
        }

        public CpdChartElement(ChartElement chartElement)
        {
            this.chartElement = chartElement;
            this.chartElement.PropertyChanged += ChartElement_PropertyChanged;
        }

        private void ChartElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DisplayText)));
        }

        /// <summary>
        /// Setting the series list throws NotSupportedException, so bindings must treat it as
        /// one-way.
        /// </summary>
        public List<ChartSeriesElement> Value { get => chartElement.Value; set => throw new System.NotSupportedException(); }
        public string DisplayText => chartElement.DisplayText;

        public bool IsVisible => chartElement.IsVisible;

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
