// Stand-in for the calculation engine that the application container hosts. The real engine can't
// be had here: this one holds the elements that the container looks up, checks what it is given,
// and works out a motor current, the fitting soft starters of a small made-up catalogue and three
// charts from a plain motor model. None of its numbers are real product data.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using STS_3RW.Helpers;
using STS_3RW.Model.Application;
using STS_3RW.Presenter.Interface;
using STS_3RW.ViewAbstraction;
using Sts.Engine.VirtualUI;

namespace Sts.Engine
{
    public interface IApplicationSettingStorage
    {
        T GetKey<T>(string key) where T : class;
        void SaveKey<T>(string key, T value);
    }

    public interface IFileDialogService
    {
        string GetOpenFilePath(string folderPath, string filter);
        string GetSaveFilePath(string folderPath, string filter, string suggestedFileName);
    }

    /// <summary>
    /// The services that the hosting application hands to the engine.
    /// </summary>
    public class StsEngineDependencies
    {
        public StsApplicationPlatform ApplicationPlatform { get; set; }
        public string ApplicationVersion { get; set; }
        public IApplicationSettingStorage SettingStorage { get; set; }
        public IOrderSoftStarterService OrderService { get; set; }
        public IReportHandler ReportHandler { get; set; }
        public IShowHelpService HelpService { get; set; }
        public IExcelTemplateReadingService TemplateReadingService { get; set; }
        public IFileDialogService FileDialogService { get; set; }
    }

    public class StsEngine : IDisposable
    {
        private const double PowerFactor = 0.85;
        private const double WattsPerHorsepower = 745.7;
        private const double Slip = 0.03;
        // Multiples of the rated current and torque that the motor draws and gives at standstill on
        // full voltage.
        private const double LockedRotorCurrent = 6.0;
        private const double LockedRotorTorque = 2.0;

        private static readonly (int RatedCurrent, int MaxStartsPerHour, string Family, bool HasAdditionalFan, bool IsInsideDelta)[] Catalogue =
        {
            (12, 20, "Compact", false, false), (18, 20, "Compact", false, false), (25, 20, "Compact", false, false),
            (32, 20, "Compact", false, false), (38, 20, "Compact", false, false), (47, 15, "Standard", false, false),
            (63, 15, "Standard", false, false), (77, 15, "Standard", false, false), (93, 15, "Standard", false, false),
            (113, 15, "Standard", false, false), (143, 10, "Heavy", false, false), (171, 10, "Heavy", false, false),
            (210, 10, "Heavy", false, false), (250, 10, "Heavy", false, false), (300, 10, "Heavy", false, false),
            (370, 10, "Heavy", true, false), (470, 10, "Heavy", true, false), (640, 10, "Heavy", true, true),
            (810, 10, "Heavy", true, true),
        };

        private readonly List<InputElementBase> elements = new List<InputElementBase>();
        private readonly CultureInfo culture;
        private readonly bool metric;
        private readonly NotificationElement notifications;
        private bool resetting;
        private bool disposed;

        /// <summary>
        /// Reads the language and the system of units from the setting storage; calculateAtStart
        /// fills the results for the default inputs at once.
        /// </summary>
        public StsEngine(StsEngineDependencies dependencies, bool calculateAtStart)
        {
            culture = CultureInfo.GetCultureInfo(dependencies.SettingStorage.GetKey<string>("UILanguage") ?? "en");
            metric = dependencies.SettingStorage.GetKey<string>("MetricSystem") == "SI";
            notifications = new NotificationElement("NotificationElement", culture);
            AddElements();

            foreach (var element in elements)
            {
                element.Notifications = notifications;
                if (!element.ReadOnly)
                {
                    element.PropertyChanged += InputChanged;
                }
            }

            if (calculateAtStart)
            {
                Calculate();
            }
        }

        /// <summary>
        /// The same list on every call.
        /// </summary>
        public List<InputElementBase> GetAllInputElements()
        {
            ThrowIfDisposed();
            return elements;
        }

        public void NewSimulationRequest()
        {
            ThrowIfDisposed();
            resetting = true;
            elements.Where(element => !element.ReadOnly).ToList().ForEach(element => element.Reset());
            resetting = false;
            Calculate();
        }

        /// <summary>
        /// The starter found for the current inputs with this id; null when none has it.
        /// </summary>
        public SoftStarterElement GetBasicStarterInfo(string starterId)
        {
            ThrowIfDisposed();
            return Get<CollectionElement<SoftStarterElement>>("SelectionTab.SoftStarters").Value.Find(starter => starter.IdElement.Value == starterId);
        }

        public void Dispose()
        {
            elements.ForEach(element => element.PropertyChanged -= InputChanged);
            disposed = true;
        }

        private void ThrowIfDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(nameof(StsEngine));
            }
        }

        private void InputChanged(object sender, PropertyChangedEventArgs e)
        {
            if (resetting || disposed)
            {
                return;
            }

            if (((InputElementBase)sender).Id == "SelectionTab.SelectedStarterId")
            {
                FollowSelection();
            }
            else
            {
                Calculate();
            }
        }

        private void Calculate()
        {
            var voltage = NumberOf("DataTab.Supply.VoltageElement");
            var wattsPerUnit = metric ? 1000 : WattsPerHorsepower;
            double motorCurrent, watts;
            if (Get<BooleanInputElement>("DataTab.Motor.AutoSelectionViaRatedCurrent").Value)
            {
                motorCurrent = NumberOf("DataTab.Motor.RatedCurrentElement");
                watts = Math.Sqrt(3) * voltage * motorCurrent * PowerFactor;
            }
            else
            {
                watts = NumberOf("DataTab.Motor.RatedPowerElement") * wattsPerUnit;
                motorCurrent = watts / (Math.Sqrt(3) * voltage * PowerFactor);
            }

            var ratedSpeed = 120 * NumberOf("DataTab.Supply.FrequencyElement") / NumberOf("DataTab.Motor.NumberOfPolesElement") * (1 - Slip);
            var ratedTorque = watts / (2 * Math.PI * ratedSpeed / 60);
            SetNumber("SelectedMotor.RatedPowerElement", watts / wattsPerUnit);
            SetNumber("SelectedMotor.RatedCurrentElement", motorCurrent);
            SetNumber("SelectedMotor.RatedTorqueElement", ratedTorque);

            // A voltage ramp lowers the starting current in step with the starting voltage.
            var startingCurrent = Get<BooleanInputElement>("GraphTab.IsCurrentLimiting").Value
                ? NumberOf("GraphTab.RelStartingCurrent")
                : LockedRotorCurrent * NumberOf("GraphTab.StartingVoltage") / 100;
            var startingTorque = LockedRotorTorque * Math.Pow(startingCurrent / LockedRotorCurrent, 2);
            SetNumber("GraphTab.AbsStartingCurrent", startingCurrent * motorCurrent);
            SetNumber("GraphTab.RelStartingTorque", startingTorque);
            SetNumber("GraphTab.AbsStartingTorque", startingTorque * ratedTorque);

            FindStarters(motorCurrent * NumberOf("DataTab.Motor.UsedServiceFactorElement"));
            DrawCharts(startingCurrent);
        }

        /// <summary>
        /// Every catalogue starter whose rated current covers the needed current; the selection
        /// stays on its starter while that is still found, else moves to the first. A warning is
        /// raised when the last starter drops out.
        /// </summary>
        private void FindStarters(double neededCurrent)
        {
            var byLoadClass = Get<BooleanInputElement>("DataTab.Load.simulationBasedOnLoadClass").Value;
            var loadClass = Get<ListInputElement>("DataTab.Load.LoadClassTypeElement");
            var overloadClass = loadClass.Items.Find(item => item.Key == loadClass.Value).Value;
            var startingTime = (int)Math.Round(NumberOf(byLoadClass ? "GraphTab.RealStartingTime" : "GraphTab.StartingTime"));

            var found = new List<SoftStarterElement>();
            for (int index = 0; index < Catalogue.Length; index++)
            {
                var entry = Catalogue[index];
                if (entry.RatedCurrent < neededCurrent)
                {
                    continue;
                }

                var articleNumber = $"SX{entry.Family[0]}{entry.RatedCurrent:0000}-{(entry.HasAdditionalFan ? 1 : 0)}{(entry.IsInsideDelta ? "D" : "A")}A0";
                found.Add(new SoftStarterElement($"Starter{index + 1}", articleNumber, entry.MaxStartsPerHour, entry.RatedCurrent, overloadClass, byLoadClass,
                    (int)Math.Round(100 * neededCurrent / entry.RatedCurrent), startingTime, entry.Family, entry.HasAdditionalFan, entry.IsInsideDelta));
            }

            var starters = Get<CollectionElement<SoftStarterElement>>("SelectionTab.SoftStarters");
            var hadStarters = starters.Value.Count > 0;
            starters.Set(found);

            var selectedId = Get<TextInputElement>("SelectionTab.SelectedStarterId");
            if (!found.Exists(starter => starter.IdElement.Value == selectedId.Value))
            {
                selectedId.Set(found.Count > 0 ? found[0].IdElement.Value : string.Empty);
            }

            if (found.Count == 0 && hadStarters)
            {
                notifications.Raise("Warning", "Warning_NoSoftStarterFound", null, neededCurrent);
            }
        }

        private void FollowSelection()
        {
            var starter = GetBasicStarterInfo(Get<TextInputElement>("SelectionTab.SelectedStarterId").Value);
            Get<TextInputElement>("SelectionTab.FinalArticleNumber").Set(starter?.ArticleNumber.Value ?? string.Empty);
            Get<BooleanInputElement>("SelectionTab.IsSelectedSoftStarterInsideDelta").Set(starter?.IsInsideDelta.Value ?? false);
        }

        /// <summary>
        /// Load torque and starting current over the speed in percent, both as multiples of their
        /// rated values, and one on/off cycle of the starts per hour in seconds.
        /// </summary>
        private void DrawCharts(double startingCurrent)
        {
            var torqueAtRatedSpeed = NumberOf("DataTab.Load.TorqueAtRatedSpeedElement") / 100;
            var speedSteps = Enumerable.Range(0, 11).ToList();
            SetChart("GraphTab.TorqueChart", speedSteps.Select(step => Point(step * 10, torqueAtRatedSpeed * step * step / 100)));
            SetChart("GraphTab.CurrentChart", speedSteps.Select(step => Point(step * 10, step < 10 ? startingCurrent : 1)));

            var cycleTime = 3600 / NumberOf("SelectionTab.NumOfStarts");
            var onTime = cycleTime * NumberOf("SelectionTab.OnPeriod") / 100;
            SetChart("SelectionTab.SoftStartCycleChart", new[] { Point(0, 1), Point(onTime, 1), Point(onTime, 0), Point(cycleTime, 0) });
        }

        private static KeyValuePair<double, double> Point(double x, double y) => new KeyValuePair<double, double>(x, y);

        private void SetChart(string id, IEnumerable<KeyValuePair<double, double>> points)
        {
            Get<ChartElement>(id).Set(new List<ChartSeriesElement> { new ChartSeriesElement(points.ToList()) });
        }

        private void SetNumber(string id, double value)
        {
            Get<NumericInputElement>(id).Set(value.ToString("0.##", DoubleExtensions.Culture));
        }

        private double NumberOf(string id)
        {
            return double.Parse(Get<InputElement<string>>(id).Value, DoubleExtensions.Culture);
        }

        private T Get<T>(string id) where T : InputElementBase
        {
            return (T)elements.Find(element => element.Id == id);
        }

        private static int DecimalDigitsFor(double value) => value < 10 ? 2 : value < 100 ? 1 : 0;

        private void AddElements()
        {
            AddList("DataTab.Supply.FrequencyElement", "50", false, "50", "60");
            AddList("DataTab.Supply.VoltageElement", "400", false, "400", "500", "690");
            AddList("DataTab.Environment.TemperatureElement", "40", false, "40", "45", "50", "55", "60");
            AddList("DataTab.Environment.AltitudeElement", "1000", false, "1000", "1500", "2000", "2500", "3000", "3500", "4000");

            AddFlag("DataTab.Motor.AutoSelectionViaRatedCurrent");
            AddNumber("DataTab.Motor.RatedPowerElement", metric ? "11" : "15", 0.1, metric ? 1000 : 1340, metric ? "kW" : "hp", 2).CalculateAllowedDecimalDigits = DecimalDigitsFor;
            AddNumber("DataTab.Motor.RatedCurrentElement", "21", 0.1, 1500, "A", 2).CalculateAllowedDecimalDigits = DecimalDigitsFor;
            AddNumber("DataTab.Motor.RatedTorqueElement", "72", 0.1, 10000, "Nm", 1);
            AddList("DataTab.Motor.NumberOfPolesElement", "4", false, "2", "4", "6", "8", "10", "12", "14");
            AddList("DataTab.Motor.UsedServiceFactorElement", "1", false, "1", "1.05", "1.1", "1.125", "1.15", "1.2", "1.25");
            AddText("DataTab.Motor.MotorLabelElement", 40);
            AddText("DataTab.Motor.SectionHeader", 0, true);
            AddChart("DataTab.SelectedMotorTorqueChart");
            AddNumber("SelectedMotor.RatedPowerElement", "0", 0, 0, metric ? "kW" : "hp", 2, true);
            AddNumber("SelectedMotor.RatedCurrentElement", "0", 0, 0, "A", 2, true);
            AddNumber("SelectedMotor.RatedTorqueElement", "0", 0, 0, "Nm", 1, true);
            AddNumber("SelectedMotor.RelBreakDownTorqueElement", "2.5", 0, 0, "x Mn", 1, true);
            AddNumber("SelectedMotor.RelPullupTorqueElement", "1.6", 0, 0, "x Mn", 1, true);

            AddFlag("DataTab.Load.simulationBasedOnLoadClass");
            AddList("DataTab.Load.LoadTypeElement", "LoadType_Pump", true, "LoadType_Pump", "LoadType_Fan", "LoadType_Compressor", "LoadType_Conveyor", "LoadType_Mill");
            AddList("DataTab.Load.LoadClassTypeElement", "LoadClass_10", true, "LoadClass_10", "LoadClass_20", "LoadClass_30");
            AddList("DataTab.Load.RelStartingCurrentElement", "4", false, Enumerable.Range(3, 14).Select(half => (half / 2.0).ToString(DoubleExtensions.Culture)).ToArray());
            AddText("DataTab.Load.LoadLabelElement", 40);
            AddText("DataTab.Load.MomentOfInertiaElement");
            AddNumber("DataTab.Load.TorqueAtRatedSpeedElement", "100", 0, 150, "%", 0);
            AddNumber("DataTab.Load.LoadShaftElement", "1", 0, 100000, "kgm²", 3);
            AddList("DataTab.Load.EstimationMethodElement", "MomentOfInertiaEstimatorWithKnownTypeOfLoad", true,
                "None", "MomentOfInertiaEstimatorWithKnownTypeOfLoad", "MomentOfInertiaEstimatorWithKnownStartingTime");
            AddChart("DataTab.Load.LoadTorqueChartElement");
            AddNumber("DataTab.Load.StartingTimeElement", "10", 1, 600, "s", 1);
            AddList("DataTab.Load.StartingMethodElement", "StartingMethod_DirectOnLine", true, "StartingMethod_DirectOnLine", "StartingMethod_StarDelta");

            AddText("GraphTab.SectionHeader", 0, true);
            AddText("GraphTab.CurrentLimitingText", 0, true);
            AddText("GraphTab.VoltageRampText", 0, true);
            AddText("Main.Yes", 0, true);
            AddText("Main.No", 0, true);
            AddFlag("GraphTab.IsCurrentLimiting");
            AddChart("GraphTab.TorqueChart");
            AddChart("GraphTab.CurrentChart");
            AddNumber("GraphTab.RelStartingCurrent", "4", 1.5, 8, "x Ie", 1);
            AddNumber("GraphTab.AbsStartingCurrent", "0", 0, 0, "A", 1, true);
            AddNumber("GraphTab.RelStartingTorque", "0", 0, 0, "x Mn", 2, true);
            AddNumber("GraphTab.AbsStartingTorque", "0", 0, 0, "Nm", 1, true);
            AddNumber("GraphTab.RealStartingTime", "10", 1, 600, "s", 1);
            AddNumber("GraphTab.StartingTime", "10", 1, 600, "s", 1);
            AddNumber("GraphTab.StartingVoltage", "50", 20, 100, "%", 0);

            elements.Add(new CollectionElement<SoftStarterElement>("SelectionTab.SoftStarters", Text("SelectionTab.SoftStarters")));
            AddText("SelectionTab.SelectedStarterId");
            AddChart("SelectionTab.SoftStartCycleChart");
            AddList("SelectionTab.ControlSupplyVoltage", "ControlSupply_Low", true, "ControlSupply_Low", "ControlSupply_High");
            AddList("SelectionTab.RatedOperationalVoltage", "OperationalVoltage_Low", true, "OperationalVoltage_Low", "OperationalVoltage_High");
            AddList("SelectionTab.TypeOfTerminals", "Terminals_Screw", true, "Terminals_Screw", "Terminals_Spring");
            AddList("SelectionTab.FeederComponentsCoordinationType1.Details", "Coordination_Fuses", true, "Coordination_Fuses", "Coordination_Breaker");
            AddList("SelectionTab.FeederComponentsCoordinationType2.Details", "Coordination_Fuses", true, "Coordination_Fuses", "Coordination_Breaker");
            AddList("SelectionTab.ContactorsList.Details", "Contactor_None", true, "Contactor_None", "Contactor_Line");
            AddList("SelectionTab.ArticleNumbers.Detail", "Accessory_None", true, "Accessory_None", "Accessory_Cover");
            AddText("SelectionTab.FinalArticleNumber", 0, true);
            AddNumber("SelectionTab.NumOfStarts", "3", 1, 60, "1/h", 0);
            AddNumber("SelectionTab.OnPeriod", "30", 1, 100, "%", 0);
            AddText("SelectionTab.OpenAdditionalFunctions");
            AddFlag("SelectionTab.IsSelectedSoftStarterInsideDelta", true);
            AddFlag("SelectionTab.IsContactorMandatory", true);

            foreach (var function in new[] { "SideBySideMounting", "HorizontalMounting", "TorqueControl", "BreakawayTorque", "SoftTorque", "MotorOverloadProtection",
                "ThermistorMotorProtection", "DeviceOverloadProtection", "MotorHeating", "CreepSpeedMode", "Autoparameterization", "PumpCleaning", "AnalogOutput",
                "ConditionMonitoring", "FullSpeedReverse", "ExternalBypassOperation", "SafetyFunctionality", "AlternativeStoppingFunction", "WebServer", "OpcUaServer",
                "ExternalDisplay", "IntegratedDisplay", "IP65DoorMountingKit", "AtexCertificate", "AtexCertificationWithMotorOverloadProtection",
                "AtexCertificationWithThermistorMotorProtection", "AtexCertificationWithCompleteMotorProtection" })
            {
                AddFlag("AdditionalFunctions." + function);
            }
            AddList("AdditionalFunctions.SafetyLevel", "SafetyLevel_None", true, "SafetyLevel_None", "SafetyLevel_Basic", "SafetyLevel_High");
            AddList("AdditionalFunctions.StoppingMode", "StoppingMode_Coast", true, "StoppingMode_Coast", "StoppingMode_Soft", "StoppingMode_Brake");
            AddNumber("AdditionalFunctions.StoppingTime", "10", 1, 360, "s", 0);
            AddList("AdditionalFunctions.CommunicationModules", "Communication_None", true, "Communication_None", "Communication_Fieldbus", "Communication_Ethernet");
            AddList("AdditionalFunctions.HMIType", "Hmi_None", true, "Hmi_None", "Hmi_Basic", "Hmi_Touch");
            AddList("AdditionalFunctions.DisplayConnection", "Cable_None", true, "Cable_None", "Cable_Short", "Cable_Long");
            AddText("AdditionalFunctions.CancelButton");

            elements.Add(notifications);
            AddText("Notification.InfoHeader", 0, true);
            AddText("Notification.WarningHeader", 0, true);
            AddText("Notification.ErrorHeader", 0, true);
        }

        private string Text(string key) => LocalizationHelper.GetString(key, culture);

        /// <summary>
        /// Items of localized keys show their text; the others show the key itself.
        /// </summary>
        private void AddList(string id, string value, bool localized, params string[] keys)
        {
            var items = keys.Select(key => new KeyValuePair<string, string>(key, localized ? Text(key) : key)).ToList();
            elements.Add(new ListInputElement(id, Text(id), items, value));
        }

        private NumericInputElement AddNumber(string id, string value, double minimum, double maximum, string unit, int decimalDigits, bool readOnly = false)
        {
            var element = new NumericInputElement(id, $"{Text(id)} [{unit}]", value, minimum, maximum, unit, decimalDigits, readOnly);
            elements.Add(element);
            return element;
        }

        private void AddFlag(string id, bool readOnly = false) => elements.Add(new BooleanInputElement(id, Text(id), false, readOnly));

        private void AddText(string id, int maximumLength = 0, bool readOnly = false) => elements.Add(new TextInputElement(id, Text(id), string.Empty, maximumLength, readOnly));

        private void AddChart(string id) => elements.Add(new ChartElement(id, Text(id)));
    }
}
