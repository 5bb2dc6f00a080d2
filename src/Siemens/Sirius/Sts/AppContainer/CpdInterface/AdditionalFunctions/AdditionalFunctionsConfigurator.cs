/*
 * Wraps engine input elements, found by string id in the engine adapter's element list, in typed
 * properties, and can seed them from a saved IAdditionalFunctions state. The constructor stores
 * the notification service, captures the element list and then builds every wrapper in one pass.
 * If a state object is given, its values are pushed into the wrappers. Boolean flags go through
 * SetIfChanged. List selections are mapped through GetValue and fall back to the first item, and
 * the stopping time is written as an invariant-culture string. OpenAdditionalFunctionsClicked
 * reads and writes one raw text element from the same list.
 */
using System.Collections.Generic;
using System.Linq;

using Siemens.Sirius.Sts.AppContainer.Middleware;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications;
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;

using Sts.Engine;
using System.ComponentModel;
using Sts.Engine.VirtualUI;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.AdditionalFunctions
{
    /// <summary>
    /// Holds one wrapper per engine element; the wrappers are assigned only by
    /// InstantiateAdditionalFunctionsElements, so they stay null when the engine supplies no
    /// elements.
    /// </summary>
    public class AdditionalFunctionsConfigurator : IAdditionalFunctionsSimulation, INotifyPropertyChanged
    {
        /// <summary>
        /// Element list taken from the engine adapter; every wrapper below is found in it by exact
        /// Id match.
        /// </summary>
        private List<InputElementBase> stsElements;
        /// <summary>
        /// Raw text element with Id "SelectionTab.OpenAdditionalFunctions", read and written by
        /// OpenAdditionalFunctionsClicked without a wrapper.
        /// </summary>
        private TextInputElement openAdditionalFunctionsElement;
        /// <summary>
        /// Handed only to the numeric wrappers (NumberOfStarts, OnPeriod, StoppingTime); the
        /// boolean, list and chart wrappers are built without it.
        /// </summary>
        private INotificationService notificationService;

        // Number fields
        public CpdNumericInputElement NumberOfStarts { get; private set; }
        /// <summary>
        /// Built from "SelectionTab.OnPeriod", a selection-tab element rather than an
        /// additional-functions one, so state seeding below does not touch it.
        /// </summary>
        public CpdNumericInputElement OnPeriod { get; private set; }
        /// <summary>
        /// Chart wrapper; it takes no notification service and no state value is applied to it.
        /// </summary>
        public CpdChartElement SoftStartCycleChart { get; private set; }

        // Additional functions
        public CpdBooleanInputElement SideBySideMounting { get; private set; }
        public CpdBooleanInputElement HorizontalMounting { get; private set; }
        public CpdBooleanInputElement TorqueControl { get; private set; }
        public CpdBooleanInputElement BreakawayTorque { get; private set; }
        public CpdBooleanInputElement SoftTorque { get; private set; }
        public CpdBooleanInputElement MotorOverloadProtection { get; private set; }
        public CpdBooleanInputElement ThermistorMotorProtection { get; private set; }
        public CpdBooleanInputElement DeviceOverloadProtection { get; private set; }
        public CpdBooleanInputElement MotorHeating { get; private set; }
        public CpdBooleanInputElement SlowSpeedMode { get; private set; }
        public CpdBooleanInputElement Autoparameterization { get; private set; }
        public CpdBooleanInputElement PumpCleaning { get; private set; }
        public CpdBooleanInputElement AnalogOutput { get; private set; }
        public CpdBooleanInputElement ConditionMonitoring { get; private set; }
        public CpdBooleanInputElement FullSpeedReverseMode { get; private set; }
        public CpdBooleanInputElement ExternalBypassOperation { get; private set; }
        public CpdBooleanInputElement SafetyFunctionality { get; private set; }
        /// <summary>
        /// List elements like this one get their selection by assigning Value directly, with a
        /// fallback to the first item, rather than through SetIfChanged.
        /// </summary>
        public CpdListInputElement SafetyLevel { get; private set; }
        public CpdBooleanInputElement AlternativeStoppingFunction { get; private set; }
        public CpdListInputElement StoppingMode { get; private set; }
        /// <summary>
        /// Numeric element fed with a string: the state's stopping time is formatted with the
        /// invariant culture before being assigned.
        /// </summary>
        public CpdNumericInputElement StoppingTime { get; private set; }
        public CpdListInputElement CommunicationModule { get; private set; }
        public CpdBooleanInputElement WebServer { get; private set; }
        public CpdBooleanInputElement OpcUaServer { get; private set; }
        public CpdBooleanInputElement ExternalDisplay { get; private set; }
        public CpdBooleanInputElement IntegratedDisplay { get; private set; }
        public CpdListInputElement HmiType { get; private set; }
        public CpdListInputElement DisplayConnectionCable { get; private set; }
        public CpdBooleanInputElement Ip65DoorMountingKit { get; private set; }
        public CpdBooleanInputElement AtexCertification { get; private set; }
        public CpdBooleanInputElement AtexCertificationWithMotorOverloadProtection { get; private set; }
        public CpdBooleanInputElement AtexCertificationWithThermistorMotorProtection { get; private set; }
        public CpdBooleanInputElement AtexCertificationWithCompleteMotorProtection { get; private set; }

        /// <summary>
        /// Declared to satisfy INotifyPropertyChanged. Nothing here raises it, so property
        /// changes here notify no listener through this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// The notification service is stored before instantiation on purpose: the numeric wrappers
        /// receive it when they are built, and would get null if the order were swapped.
        /// </summary>
        public AdditionalFunctionsConfigurator(
            IEngineAdapter engineAdapter,
            INotificationService notificationService,
            IAdditionalFunctions additionalFunctions)
        {
            this.notificationService = notificationService;
            // Requires Elements to actually be a List<InputElementBase>; with any other collection
            // type the as cast yields null and the Any call in instantiation would throw.
            stsElements = engineAdapter.Elements as List<InputElementBase>; 
            InstantiateAdditionalFunctionsElements(additionalFunctions);
        }
    
        /// <summary>
        /// Builds every wrapper from its engine element and then, if a state object is supplied,
        /// copies that state into them.
        /// </summary>
        private void InstantiateAdditionalFunctionsElements(IAdditionalFunctions additionalFunctions)
        {
            // With an empty element list nothing is built: all wrapper properties and
            // openAdditionalFunctionsElement stay null and the state is ignored.
            if (!stsElements.Any()) return;

            // Each lookup uses List.Find, which returns null when no element has the Id; the hard
            // cast then throws InvalidCastException if the found element has another type.
            NumberOfStarts = new CpdNumericInputElement((NumericInputElement) stsElements.Find((element) => element.Id == "SelectionTab.NumOfStarts"), notificationService);
            OnPeriod = new CpdNumericInputElement((NumericInputElement) stsElements.Find((element) => element.Id == "SelectionTab.OnPeriod"), notificationService);
            SoftStartCycleChart = new CpdChartElement((ChartElement) stsElements.Find((element) => element.Id == "SelectionTab.SoftStartCycleChart"));
            
            // Ids do not always mirror property names, for example SlowSpeedMode reads
            // "AdditionalFunctions.CreepSpeedMode" and CommunicationModule reads
            // "AdditionalFunctions.CommunicationModules", so search by the Id string when tracing
            // a property.
            SideBySideMounting = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.SideBySideMounting"));
            HorizontalMounting = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.HorizontalMounting"));
            TorqueControl = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.TorqueControl"));
            BreakawayTorque = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.BreakawayTorque"));
            SoftTorque = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.SoftTorque"));
            MotorOverloadProtection = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.MotorOverloadProtection"));
            ThermistorMotorProtection = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.ThermistorMotorProtection"));
            DeviceOverloadProtection = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.DeviceOverloadProtection"));
            MotorHeating = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.MotorHeating"));
            // Property SlowSpeedMode is bound to the element Id
            // "AdditionalFunctions.CreepSpeedMode".
            SlowSpeedMode = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.CreepSpeedMode"));
            Autoparameterization = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.Autoparameterization"));
            PumpCleaning = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.PumpCleaning"));
            AnalogOutput = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.AnalogOutput"));
            ConditionMonitoring = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.ConditionMonitoring"));
            // Property FullSpeedReverseMode uses the Id "AdditionalFunctions.FullSpeedReverse",
            // without the Mode suffix.
            FullSpeedReverseMode = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.FullSpeedReverse"));
            ExternalBypassOperation = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.ExternalBypassOperation"));
            SafetyFunctionality = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.SafetyFunctionality"));
            SafetyLevel = new CpdListInputElement((ListInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.SafetyLevel"));
            AlternativeStoppingFunction = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.AlternativeStoppingFunction"));
            StoppingMode = new CpdListInputElement((ListInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.StoppingMode"));
            // StoppingTime is the only additional-functions wrapper that receives the notification
            // service.
            StoppingTime = new CpdNumericInputElement((NumericInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.StoppingTime"), notificationService);
            CommunicationModule = new CpdListInputElement((ListInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.CommunicationModules"));
            WebServer = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.WebServer"));
            OpcUaServer = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.OpcUaServer"));
            ExternalDisplay = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.ExternalDisplay"));
            IntegratedDisplay = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.IntegratedDisplay"));
            HmiType = new CpdListInputElement((ListInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.HMIType"));
            // Property DisplayConnectionCable is bound to Id
            // "AdditionalFunctions.DisplayConnection", and HmiType on the line above to
            // "AdditionalFunctions.HMIType".
            DisplayConnectionCable = new CpdListInputElement((ListInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.DisplayConnection"));
            Ip65DoorMountingKit = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.IP65DoorMountingKit"));
            // Property AtexCertification is bound to Id "AdditionalFunctions.AtexCertificate".
            AtexCertification = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.AtexCertificate"));
            AtexCertificationWithMotorOverloadProtection = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.AtexCertificationWithMotorOverloadProtection"));
            AtexCertificationWithThermistorMotorProtection = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.AtexCertificationWithThermistorMotorProtection"));
            AtexCertificationWithCompleteMotorProtection = new CpdBooleanInputElement((BooleanInputElement) stsElements.Find((element) => element.Id == "AdditionalFunctions.AtexCertificationWithCompleteMotorProtection"));

            // Kept as the raw TextInputElement because the property below calls its UpdateValue
            // directly.
            openAdditionalFunctionsElement = (TextInputElement) stsElements.Find((element) => element.Id == "SelectionTab.OpenAdditionalFunctions");
            
            // With a null state the elements keep whatever values the engine already holds.
            if (additionalFunctions != null)
            {
                UpdateAdditionalFunctionsFromState(additionalFunctions);
            }    
        }
    
        /// <summary>
        /// Pushes every state value into its wrapper, in the order the wrappers were declared; the
        /// number fields and chart are left untouched.
        /// </summary>
        private void UpdateAdditionalFunctionsFromState(IAdditionalFunctions additionalFunctions)
        {
            // Clears the open-additional-functions text element through UpdateValue before any
            // flag is applied.
            OpenAdditionalFunctionsClicked = string.Empty;
            // Booleans go through SetIfChanged, so a wrapper's Value setter runs only for flags
            // whose state differs from the current element value.
            SetIfChanged(SideBySideMounting, additionalFunctions.SideBySideMounting);
            SetIfChanged(HorizontalMounting, additionalFunctions.HorizontalMounting);
            SetIfChanged(TorqueControl, additionalFunctions.TorqueControl);
            SetIfChanged(BreakawayTorque, additionalFunctions.BreakawayTorque);
            SetIfChanged(SoftTorque, additionalFunctions.SoftTorque);
            SetIfChanged(MotorOverloadProtection, additionalFunctions.MotorOverloadProtection);
            SetIfChanged(ThermistorMotorProtection, additionalFunctions.ThermistorMotorProtection);
            SetIfChanged(DeviceOverloadProtection, additionalFunctions.DeviceOverloadProtection);
            SetIfChanged(MotorHeating, additionalFunctions.MotorHeating);
            SetIfChanged(SlowSpeedMode, additionalFunctions.SlowSpeedMode);
            SetIfChanged(Autoparameterization, additionalFunctions.Autoparameterization);
            SetIfChanged(PumpCleaning, additionalFunctions.PumpCleaning);
            SetIfChanged(AnalogOutput, additionalFunctions.AnalogOutput);
            SetIfChanged(ConditionMonitoring, additionalFunctions.ConditionMonitoring);
            SetIfChanged(FullSpeedReverseMode, additionalFunctions.FullSpeedReverseMode);
            SetIfChanged(ExternalBypassOperation, additionalFunctions.ExternalBypassOperation);
            SetIfChanged(SafetyFunctionality, additionalFunctions.SafetyFunctionality);
            // GetValue maps the stored selection to an item. If that gives null, the first entry
            // of Items is chosen, and an empty Items gives FirstOrDefault's default, so Value can
            // still end up null.
            SafetyLevel.Value = SafetyLevel.GetValue(additionalFunctions.SafetyLevel) ?? SafetyLevel.Items.FirstOrDefault();
            SetIfChanged(AlternativeStoppingFunction, additionalFunctions.AlternativeStoppingFunction);
            // Same mapping and fallback as the safety level, but assigned unconditionally, so the
            // Value setter runs even when the selection is unchanged.
            StoppingMode.Value = StoppingMode.GetValue(additionalFunctions.StoppingMode) ?? StoppingMode.Items.FirstOrDefault();
            // Invariant culture keeps the decimal separator a dot, so a fractional time such as
            // 2.5 becomes "2.5" even where the current culture would print "2,5".
            StoppingTime.Value = additionalFunctions.StoppingTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Communication module selection uses the same GetValue-or-first-item fallback as the
            // other list elements.
            CommunicationModule.Value = CommunicationModule.GetValue(additionalFunctions.CommunicationModule) ?? CommunicationModule.Items.FirstOrDefault();
            SetIfChanged(WebServer, additionalFunctions.WebServer);
            SetIfChanged(OpcUaServer, additionalFunctions.OpcUaServer);
            SetIfChanged(ExternalDisplay, additionalFunctions.ExternalDisplay);
            SetIfChanged(IntegratedDisplay, additionalFunctions.IntegratedDisplay);
            // Both display-related lists below follow the GetValue-or-first-item pattern.
            HmiType.Value = HmiType.GetValue(additionalFunctions.HmiType) ?? HmiType.Items.FirstOrDefault();
            DisplayConnectionCable.Value = DisplayConnectionCable.GetValue(additionalFunctions.DisplayConnectionCable) ?? DisplayConnectionCable.Items.FirstOrDefault();
            SetIfChanged(Ip65DoorMountingKit, additionalFunctions.Ip65DoorMountingKit);
            SetIfChanged(AtexCertification, additionalFunctions.AtexCertification);
            SetIfChanged(AtexCertificationWithMotorOverloadProtection, additionalFunctions.AtexCertificationWithMotorOverloadProtection);
            SetIfChanged(AtexCertificationWithThermistorMotorProtection, additionalFunctions.AtexCertificationWithThermistorMotorProtection);
            SetIfChanged(AtexCertificationWithCompleteMotorProtection, additionalFunctions.AtexCertificationWithCompleteMotorProtection);
        } 

        /// <summary>
        /// Raw string exposed for binding. Reading returns the element's Value and writing calls
        /// UpdateValue instead of assigning Value; both need openAdditionalFunctionsElement to have
        /// been found, or they throw NullReferenceException.
        /// </summary>
        public string OpenAdditionalFunctionsClicked
        {
            get => openAdditionalFunctionsElement.Value;
            set => openAdditionalFunctionsElement.UpdateValue(value);
        }
        /// <summary>
        /// Compares before writing so the wrapper's setter is skipped when nothing changes, for
        /// example applying true to a flag already true does nothing, while false over true assigns
        /// once.
        /// </summary>
        private void SetIfChanged(CpdBooleanInputElement property, bool value)
        {
            if (property.Value == value) return;
            property.Value = value;
        }
    }
}
