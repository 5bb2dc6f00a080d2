// Stand-in for the calculation engine that the application container hosts: its helpers, the
// service contracts that the container implements for it, and its own texts in English and German.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace STS_3RW.Helpers
{
    public static class DoubleExtensions
    {
        /// <summary>
        /// Numbers travel as text in the invariant culture.
        /// </summary>
        public static CultureInfo Culture => CultureInfo.InvariantCulture;
    }

    public static class LocalizationHelper
    {
        private static readonly Dictionary<string, (string English, string German)> Texts = new Dictionary<string, (string, string)>
        {
            { "Error_ValueIsRequired", ("A value is required.", "Ein Wert ist erforderlich.") },
            { "Error_ValueOutOfRangeWithUnits", ("Enter a value from {0} to {1} {2}.", "Geben Sie einen Wert von {0} bis {1} {2} ein.") },
            { "Error_CharacterLimitPassed", ("Enter at most {0} characters.", "Geben Sie höchstens {0} Zeichen ein.") },
            { "Warning_NoSoftStarterFound", ("No soft starter covers a motor current of {0:0.#} A.", "Kein Sanftstarter deckt einen Motorstrom von {0:0.#} A ab.") },
            { "Notification.InfoHeader", ("Information", "Information") },
            { "Notification.WarningHeader", ("Warning", "Warnung") },
            { "Notification.ErrorHeader", ("Error", "Fehler") },
            { "Main.Yes", ("Yes", "Ja") },
            { "Main.No", ("No", "Nein") },
            { "DataTab.Supply.FrequencyElement", ("Supply frequency", "Netzfrequenz") },
            { "DataTab.Supply.VoltageElement", ("Supply voltage", "Netzspannung") },
            { "DataTab.Environment.TemperatureElement", ("Maximum ambient temperature", "Maximale Umgebungstemperatur") },
            { "DataTab.Environment.AltitudeElement", ("Site altitude", "Aufstellhöhe") },
            { "DataTab.Motor.SectionHeader", ("Motor", "Motor") },
            { "DataTab.Motor.AutoSelectionViaRatedCurrent", ("Select by rated current", "Auswahl nach Bemessungsstrom") },
            { "DataTab.Motor.RatedPowerElement", ("Rated power", "Bemessungsleistung") },
            { "DataTab.Motor.RatedCurrentElement", ("Rated current", "Bemessungsstrom") },
            { "DataTab.Motor.RatedTorqueElement", ("Rated torque", "Bemessungsmoment") },
            { "DataTab.Motor.NumberOfPolesElement", ("Number of poles", "Polzahl") },
            { "DataTab.Motor.UsedServiceFactorElement", ("Service factor", "Servicefaktor") },
            { "DataTab.Load.simulationBasedOnLoadClass", ("Simulate by load class", "Simulation nach Lastklasse") },
            { "DataTab.Load.LoadTypeElement", ("Load type", "Lastart") },
            { "DataTab.Load.LoadClassTypeElement", ("Load class", "Lastklasse") },
            { "GraphTab.SectionHeader", ("Starting parameters", "Anlaufparameter") },
            { "GraphTab.CurrentLimitingText", ("Current limiting", "Strombegrenzung") },
            { "GraphTab.VoltageRampText", ("Voltage ramp", "Spannungsrampe") },
            { "GraphTab.RealStartingTime", ("Starting time", "Hochlaufzeit") },
            { "SelectionTab.SoftStarters", ("Soft starters", "Sanftstarter") },
            { "LoadType_Pump", ("Pump", "Pumpe") },
            { "LoadType_Fan", ("Fan", "Lüfter") },
            { "LoadType_Compressor", ("Compressor", "Verdichter") },
            { "LoadType_Conveyor", ("Conveyor belt", "Förderband") },
            { "LoadType_Mill", ("Mill", "Mühle") },
            { "LoadClass_10", ("CLASS 10", "KLASSE 10") },
            { "LoadClass_20", ("CLASS 20", "KLASSE 20") },
            { "LoadClass_30", ("CLASS 30", "KLASSE 30") },
            { "None", ("Enter moment of inertia", "Trägheitsmoment eingeben") },
            { "MomentOfInertiaEstimatorWithKnownTypeOfLoad", ("Estimate from load type", "Aus der Lastart schätzen") },
            { "MomentOfInertiaEstimatorWithKnownStartingTime", ("Estimate from starting time", "Aus der Hochlaufzeit schätzen") },
            { "StartingMethod_DirectOnLine", ("Direct on line", "Direktanlauf") },
            { "StartingMethod_StarDelta", ("Star-delta", "Stern-Dreieck") },
            { "SafetyLevel_None", ("None", "Keine") },
            { "SafetyLevel_Basic", ("Basic", "Einfach") },
            { "SafetyLevel_High", ("High", "Hoch") },
            { "StoppingMode_Coast", ("Coast down", "Auslaufen") },
            { "StoppingMode_Soft", ("Soft stop", "Sanftauslauf") },
            { "StoppingMode_Brake", ("DC braking", "Gleichstrombremsung") },
            { "Communication_None", ("None", "Keines") },
            { "Communication_Fieldbus", ("Fieldbus", "Feldbus") },
            { "Communication_Ethernet", ("Ethernet", "Ethernet") },
            { "Hmi_None", ("None", "Keines") },
            { "Hmi_Basic", ("Basic panel", "Einfaches Bedienteil") },
            { "Hmi_Touch", ("Touch panel", "Touch-Bedienteil") },
            { "Cable_None", ("None", "Keines") },
            { "Cable_Short", ("Cable 1 m", "Kabel 1 m") },
            { "Cable_Long", ("Cable 3 m", "Kabel 3 m") },
            { "ControlSupply_Low", ("24 V AC/DC", "24 V AC/DC") },
            { "ControlSupply_High", ("110-230 V AC", "110-230 V AC") },
            { "OperationalVoltage_Low", ("200-480 V", "200-480 V") },
            { "OperationalVoltage_High", ("200-690 V", "200-690 V") },
            { "Terminals_Screw", ("Screw terminals", "Schraubanschluss") },
            { "Terminals_Spring", ("Spring-loaded terminals", "Federzuganschluss") },
            { "Coordination_Fuses", ("Fuses", "Sicherungen") },
            { "Coordination_Breaker", ("Circuit breaker", "Leistungsschalter") },
            { "Contactor_None", ("No contactor", "Kein Schütz") },
            { "Contactor_Line", ("Line contactor", "Netzschütz") },
            { "Accessory_None", ("No accessory", "Kein Zubehör") },
            { "Accessory_Cover", ("Terminal cover", "Klemmenabdeckung") },
        };

        /// <summary>
        /// German for a German culture, English for any other; the key itself when it has no text.
        /// </summary>
        public static string GetString(string key, CultureInfo culture)
        {
            if (key == null || !Texts.TryGetValue(key, out var text))
            {
                return key;
            }

            return culture?.TwoLetterISOLanguageName == "de" ? text.German : text.English;
        }
    }
}

namespace STS_3RW.Presenter.Interface
{
    public interface IOrderSoftStarterService
    {
        void Order(string url);
    }

    public interface IExcelTemplateReadingService
    {
        bool IsMinimumRequiredExcelInstalled { get; }
    }

    public interface IMotorTemplateReadingService
    {
        IEnumerable<object> GetMotorData(string filePath);
    }

    public interface ILoadTemplateReadingService
    {
        IEnumerable<object> GetLoadData(string filePath);
    }
}

namespace STS_3RW.Model.Application
{
    public enum StsApplicationPlatform
    {
        Console,
    }
}

namespace STS_3RW.View.ViewModel
{
    /// <summary>
    /// The content of a report, as the engine hands it to its report handler.
    /// </summary>
    public class ReportModel
    {
    }
}

namespace STS_3RW.ViewAbstraction
{
    using STS_3RW.View.ViewModel;

    public interface IShowHelpService
    {
        void OpenHelpFileWindow(string activeLanguage, string topic, Action action);
    }

    public interface IReportHandler
    {
        void HandleReportContent(string projectName, string reportContent, ReportModel model, Action errorAction);
    }
}
