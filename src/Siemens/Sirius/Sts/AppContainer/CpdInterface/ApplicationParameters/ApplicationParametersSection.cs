/*
 * Wraps engine input elements, looked up by string Id, in Cpd wrapper objects and exposes them as
 * properties for the application-parameters graph and data tabs. The constructor takes the element
 * list from the engine adapter and immediately runs InstantiateElements. That method first builds
 * every wrapper and then, if parameters were passed in, writes either the current-limiting or the
 * voltage-ramp values into them. Numeric values are handed to the wrappers as invariant-culture
 * strings.
 */
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications;
using Siemens.Sirius.Sts.AppContainer.Middleware;
using Sts.Engine;
using Sts.Engine.VirtualUI;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.ApplicationParameters
{
    /// <summary>
    /// Every property has a private setter and is assigned only in InstantiateElements, so
    /// properties stay null when the element list is empty.
    /// </summary>
    internal class ApplicationParametersSection : IApplicationParametersSimulation
    {
        /// <summary>
        /// Engine elements searched by Id; read only while the wrappers are built.
        /// </summary>
        private readonly List<InputElementBase> stsElements;
        /// <summary>
        /// Passed to the text and numeric wrappers; the boolean, chart and plain input wrappers are
        /// built without it.
        /// </summary>
        private readonly INotificationService notificationService;
        public CpdTextInputElement SectionHeader { get; private set; }
        public CpdBooleanInputElement IsCurrentLimiting { get; private set; }
        public CpdTextInputElement CurrentLimitingText { get; private set; }
        public CpdTextInputElement VoltageRampText { get; private set; }
        public CpdChartElement TorqueOverSpeedChart {get; private set;}
        public CpdChartElement CurrentOverSpeedChart { get; private set; }
        public CpdInputElement YesDescription { get; private set; }
        public CpdInputElement NoDescription { get; private set; }
        public CpdBooleanInputElement IsSimulationBasedOnLoadClass { get; private set; }

        public CpdNumericInputElement RelativeStartingCurrentLimit { get; private set; }
        public CpdNumericInputElement AbsoluteStartingCurrentLimit { get; private set; }
        public CpdNumericInputElement RelativeStartingTorque { get; private set; }
        public CpdNumericInputElement AbsoluteStartingTorque { get; private set; }
        public CpdNumericInputElement RealStartingTime { get; private set; }
        public CpdNumericInputElement StartingTime { get; private set; }
        public CpdNumericInputElement StartingVoltage { get; private set; }

        public ApplicationParametersSection(IEngineAdapter engineAdapter, INotificationService notificationService, IApplicationParameters applicationParameters)
        {
            this.notificationService = notificationService;
            // The as-cast keeps a reference to the adapter's own list rather than copying it.
            this.stsElements = engineAdapter.Elements as List<InputElementBase>;
            InstantiateElements(applicationParameters);
        }

        private void InstantiateElements(IApplicationParameters applicationParameters)
        {
            // With no elements, this returns before any wrapper is built, so the passed parameters
            // are ignored as well.
            if (!stsElements.Any())
            {
                return;
            }

            // Find returns the first element whose Id matches, so a duplicated Id yields only the
            // first one. The explicit cast throws InvalidCastException if the element found is not
            // of the named engine type.
            SectionHeader = new CpdTextInputElement((TextInputElement)stsElements.Find(element => element.Id == "GraphTab.SectionHeader"), notificationService);
            CurrentLimitingText = new CpdTextInputElement((TextInputElement)stsElements.Find(element => element.Id == "GraphTab.CurrentLimitingText"), notificationService);
            VoltageRampText = new CpdTextInputElement((TextInputElement)stsElements.Find(element => element.Id == "GraphTab.VoltageRampText"), notificationService);
            YesDescription = new CpdInputElement((InputElement<string>)stsElements.Find(element => element.Id == "Main.Yes"));
            NoDescription = new CpdInputElement((InputElement<string>)stsElements.Find(element => element.Id == "Main.No"));
            IsSimulationBasedOnLoadClass = new CpdBooleanInputElement((BooleanInputElement)stsElements.Find(element => element.Id == "DataTab.Load.simulationBasedOnLoadClass"));
            IsCurrentLimiting = new CpdBooleanInputElement((BooleanInputElement)stsElements.Find(element => element.Id == "GraphTab.IsCurrentLimiting"));
            TorqueOverSpeedChart = new CpdChartElement((ChartElement)stsElements.Find(element => element.Id == "GraphTab.TorqueChart"));
            CurrentOverSpeedChart = new CpdChartElement((ChartElement)stsElements.Find(element => element.Id == "GraphTab.CurrentChart"));
            RelativeStartingCurrentLimit = new CpdNumericInputElement((NumericInputElement)stsElements.Find(element => element.Id == "GraphTab.RelStartingCurrent"), notificationService);
            AbsoluteStartingCurrentLimit = new CpdNumericInputElement((NumericInputElement)stsElements.Find(element => element.Id == "GraphTab.AbsStartingCurrent"), notificationService);
            RelativeStartingTorque = new CpdNumericInputElement((NumericInputElement)stsElements.Find(element => element.Id == "GraphTab.RelStartingTorque"), notificationService);
            AbsoluteStartingTorque = new CpdNumericInputElement((NumericInputElement)stsElements.Find(element => element.Id == "GraphTab.AbsStartingTorque"), notificationService);
            RealStartingTime = new CpdNumericInputElement((NumericInputElement)stsElements.Find(element => element.Id == "GraphTab.RealStartingTime"), notificationService);
            StartingTime = new CpdNumericInputElement((NumericInputElement)stsElements.Find(element => element.Id == "GraphTab.StartingTime"), notificationService);
            StartingVoltage = new CpdNumericInputElement((NumericInputElement)stsElements.Find(element => element.Id == "GraphTab.StartingVoltage"), notificationService);

            // A null parameter object leaves the freshly built wrappers holding whatever values
            // the engine elements already had.
            if (applicationParameters is null)
            {
                return;
            }

            // Written before the branch below, which picks the mode from this wrapper's Value.
            IsCurrentLimiting.Value = applicationParameters.IsCurrentLimiting;

            // Only one mode's fields are written here. Current limiting fills the relative limit,
            // while the voltage ramp fills starting voltage and time. Absolute limits, torques,
            // real starting time and the charts are not set.
            if (IsCurrentLimiting.Value)
            {
                // A stored limit of 0 is treated as unset and replaced by 4, written as "4". Other
                // values keep a '.' decimal separator under invariant culture, e.g. 3.5 becomes
                // "3.5" whatever the user's locale.
                RelativeStartingCurrentLimit.Value = applicationParameters.CurrentLimiting.RelativeStartingCurrentLimit == 0 ? 4.0.ToString(CultureInfo.InvariantCulture) : applicationParameters.CurrentLimiting.RelativeStartingCurrentLimit.ToString(CultureInfo.InvariantCulture); 
            }
            else 
            {
                // A starting voltage of 0 falls back to 50, written as "50". Any other value is
                // passed through unchanged.
                StartingVoltage.Value = applicationParameters.VoltageRamp.StartingVoltage == 0 ? 50.ToString(CultureInfo.InvariantCulture) : applicationParameters.VoltageRamp.StartingVoltage.ToString(CultureInfo.InvariantCulture); 
                // Ramp-up time has no fallback, so a stored 0 is written as "0".
                StartingTime.Value = applicationParameters.VoltageRamp.RampUpTime.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
