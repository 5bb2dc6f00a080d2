/*
 * Optional functions, grouped by the section comments. Most entries are on/off flags. SafetyLevel,
 * StoppingMode, CommunicationModule, HmiType and DisplayConnectionCable are strings, and
 * StoppingTime is the only number. IAdditionalFunctionsSimulation exposes one element for each of
 * these properties.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces
{
    public interface IAdditionalFunctions
    {
        /* Installation, Environment conditions, Customer connection */
        bool SideBySideMounting { get; set; }
        bool HorizontalMounting { get; set; }

        /* Motor Functions */
        bool TorqueControl { get; set; }
        bool BreakawayTorque { get; set; }
        bool SoftTorque { get; set; }

        /* Monitoring & Protection */
        bool MotorOverloadProtection { get; set; }
        bool ThermistorMotorProtection { get; set; }
        bool DeviceOverloadProtection { get; set; }
        bool MotorHeating { get; set; }

        /* Application Class Functions */
        bool SlowSpeedMode { get; set; }
        bool Autoparameterization { get; set; }
        bool PumpCleaning { get; set; }
        bool AnalogOutput { get; set; }
        bool ConditionMonitoring { get; set; }
        bool FullSpeedReverseMode { get; set; }
        bool ExternalBypassOperation { get; set; }

        /* Safety of Machinery */
        bool SafetyFunctionality { get; set; }
        /// <summary>
        /// These string settings accept any text; no enum or range limits them here.
        /// </summary>
        string SafetyLevel { get; set; }
        bool AlternativeStoppingFunction { get; set; }
        string StoppingMode { get; set; }
        /// <summary>
        /// A double; the interface states no unit or bounds for it.
        /// </summary>
        double StoppingTime { get; set; }

        /* Communication & Diagnostics */
        string CommunicationModule { get; set; }
        bool WebServer { get; set; }
        bool OpcUaServer { get; set; }

        /* Display & Control */
        bool ExternalDisplay { get; set; }
        bool IntegratedDisplay { get; set; }
        string HmiType { get; set; }
        string DisplayConnectionCable { get; set; }

        /* Cabinet Door Mounting */
        bool Ip65DoorMountingKit { get; set; }

        /* ATEX Certification */
        bool AtexCertification { get; set; }
        /// <summary>
        /// These three variants and AtexCertification are independent flags, so the interface
        /// allows any combination of them.
        /// </summary>
        bool AtexCertificationWithMotorOverloadProtection { get; set; }
        bool AtexCertificationWithThermistorMotorProtection { get; set; }
        bool AtexCertificationWithCompleteMotorProtection { get; set; }
    }
}
