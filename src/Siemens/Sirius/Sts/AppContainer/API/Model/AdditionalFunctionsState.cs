/*
 * Mutable settings for the additional functions of a starter. Most are on/off flags for mounting,
 * protection, starting and stopping features, communication, displays and certification. A few
 * string fields and StoppingTime hold extra detail. It is the AdditionalFunctions part of
 * SimulationState. All properties are auto-implemented with no checks, so they hold false, null or
 * 0 until set. Nothing here links a detail field such as StoppingTime or StoppingMode to the flag
 * beside it.
 */
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;

namespace Siemens.Sirius.Sts.AppContainer.API.Model
{
    public class AdditionalFunctionsState : IAdditionalFunctions
    {
        public bool SideBySideMounting { get; set; }
        public bool HorizontalMounting { get; set; }
        public bool TorqueControl { get; set; }
        public bool BreakawayTorque { get; set; }
        public bool SoftTorque { get; set; }
        public bool MotorOverloadProtection { get; set; }
        public bool ThermistorMotorProtection { get; set; }
        public bool DeviceOverloadProtection { get; set; }
        public bool MotorHeating { get; set; }
        public bool SlowSpeedMode { get; set; }
        public bool Autoparameterization { get; set; }
        public bool PumpCleaning { get; set; }
        public bool AnalogOutput { get; set; }
        public bool ConditionMonitoring { get; set; }
        public bool FullSpeedReverseMode { get; set; }
        public bool ExternalBypassOperation { get; set; }
        public bool SafetyFunctionality { get; set; }
        /// <summary>
        /// Free-form string; no allowed set of values is enforced here.
        /// </summary>
        public string SafetyLevel { get; set; }
        public bool AlternativeStoppingFunction { get; set; }
        public string StoppingMode { get; set; }
        public double StoppingTime { get; set; }
        public string CommunicationModule { get; set; }
        public bool WebServer { get; set; }
        public bool OpcUaServer { get; set; }
        public bool ExternalDisplay { get; set; }
        public bool IntegratedDisplay { get; set; }
        public string HmiType { get; set; }
        public string DisplayConnectionCable { get; set; }
        public bool Ip65DoorMountingKit { get; set; }
        public bool AtexCertification { get; set; }
        public bool AtexCertificationWithMotorOverloadProtection { get; set; }
        public bool AtexCertificationWithThermistorMotorProtection { get; set; }
        public bool AtexCertificationWithCompleteMotorProtection { get; set; }
    }
}
