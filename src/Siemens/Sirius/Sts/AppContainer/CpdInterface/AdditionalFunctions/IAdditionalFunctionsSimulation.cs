/*
 * One display element per additional function, matching IAdditionalFunctions property by property.
 * Each flag becomes a boolean element, each string setting becomes a list element, and
 * StoppingTime becomes a numeric element. Every element property is get-only, so consumers cannot
 * swap one element for another.
 */
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.AdditionalFunctions
{
    public interface IAdditionalFunctionsSimulation
    {
        /// <summary>
        /// NumberOfStarts, OnPeriod and the start-cycle chart have no counterpart in
        /// IAdditionalFunctions.
        /// </summary>
        CpdNumericInputElement NumberOfStarts { get; }
        CpdNumericInputElement OnPeriod { get; }
        CpdChartElement SoftStartCycleChart { get; }
        CpdBooleanInputElement SideBySideMounting { get; }
        CpdBooleanInputElement HorizontalMounting { get; }
        CpdBooleanInputElement TorqueControl { get; }
        CpdBooleanInputElement BreakawayTorque { get; }
        CpdBooleanInputElement SoftTorque { get; }
        CpdBooleanInputElement MotorOverloadProtection { get; }
        CpdBooleanInputElement ThermistorMotorProtection { get; }
        CpdBooleanInputElement DeviceOverloadProtection { get; }
        CpdBooleanInputElement MotorHeating { get; }
        CpdBooleanInputElement SlowSpeedMode { get; }
        CpdBooleanInputElement Autoparameterization { get; }
        CpdBooleanInputElement PumpCleaning { get; }
        CpdBooleanInputElement AnalogOutput { get; }
        CpdBooleanInputElement ConditionMonitoring { get; }
        CpdBooleanInputElement FullSpeedReverseMode { get; }
        CpdBooleanInputElement ExternalBypassOperation { get; }
        CpdBooleanInputElement SafetyFunctionality { get; }
        CpdListInputElement SafetyLevel { get; }
        CpdBooleanInputElement AlternativeStoppingFunction { get; }
        CpdListInputElement StoppingMode { get; }
        CpdNumericInputElement StoppingTime { get; }
        CpdListInputElement CommunicationModule { get; }
        CpdBooleanInputElement WebServer { get; }
        CpdBooleanInputElement OpcUaServer { get; }
        CpdBooleanInputElement ExternalDisplay { get; }
        CpdBooleanInputElement IntegratedDisplay { get; }
        CpdListInputElement HmiType { get; }
        CpdListInputElement DisplayConnectionCable { get; }
        CpdBooleanInputElement Ip65DoorMountingKit { get; }
        /// <summary>
        /// The four ATEX flags are separate elements, as in IAdditionalFunctions, so nothing here
        /// makes them exclusive.
        /// </summary>
        CpdBooleanInputElement AtexCertification { get; }
        CpdBooleanInputElement AtexCertificationWithMotorOverloadProtection { get; }
        CpdBooleanInputElement AtexCertificationWithThermistorMotorProtection { get; }
        CpdBooleanInputElement AtexCertificationWithCompleteMotorProtection { get; }
        /// <summary>
        /// The only settable member, and a plain string rather than an element, so it can be
        /// replaced directly.
        /// </summary>
        string OpenAdditionalFunctionsClicked { get; set; }
    }
}
