/*
 * Immutable bundle of results: the selected-motor text element, the matching soft starters, and
 * the torque, current and cycle charts. Stored references stay shared with the caller.
 */
using System.Collections.Generic;
using Sts.Engine;
using Sts.Engine.VirtualUI;

namespace AppContainer.OutputObjects
{
    public class ResultDto
    {
        public readonly TextInputElement selectedMotor;
        public readonly List<SoftStarter> softStarters;
        public readonly ChartElement torqueChart;
        public readonly ChartElement currentChart;
        public readonly ChartElement cycleGraph;

        public ResultDto(TextInputElement selectedMotor, List<SoftStarter> softStarters, ChartElement torqueChart, ChartElement currentChart, ChartElement cycleGraph)
        {
            this.selectedMotor = selectedMotor;
            this.softStarters = softStarters;
            this.torqueChart = torqueChart;
            this.currentChart = currentChart;
            this.cycleGraph = cycleGraph;
        }
    }
}
