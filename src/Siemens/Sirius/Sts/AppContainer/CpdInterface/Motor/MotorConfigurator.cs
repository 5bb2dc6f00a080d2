/*
 * Binds the motor input elements and the selected-motor readout elements by Id from the engine
 * adapter's element list, then seeds the inputs from IMotorInputs. The auto-selection flag decides
 * which one of rated power or rated current is written. When a model is present, pole count and
 * service factor are written in either case. The chart, label, rated torque and the Actual*
 * readouts are bound here but never given values by this class.
 */
using System.Collections.Generic;
using System.Linq;

using Sts.Engine;
using Sts.Engine.VirtualUI;
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.Motor
{
    public class MotorConfigurator : IMotorSimulation
    {
        /// <summary>
        /// The adapter's element collection viewed as a List for Id lookups. It is the same
        /// instance, not a copy.
        /// </summary>
        private readonly List<InputElementBase> stsElements;
        /// <summary>
        /// Handed to every text and numeric wrapper; the boolean, list and chart wrappers are built
        /// without it.
        /// </summary>
        private readonly INotificationService notificationService;

        public CpdBooleanInputElement IsAutoSelectionWrtRatedCurrent { get; private set; }
        public CpdListInputElement NumberOfPoles { get; private set; }
        public CpdNumericInputElement RatedPower { get; private set; }
        public CpdNumericInputElement RatedCurrent { get; private set; }
        public CpdNumericInputElement RatedTorque { get; private set; }
        /// <summary>
        /// Unlike the other properties, this setter is public, so outside code can replace the
        /// wrapper after construction.
        /// </summary>
        public CpdListInputElement ServiceFactor { get; set; }
        public CpdTextInputElement MotorMlfb { get; private set; }
        public CpdChartElement SelectedMotorTorqueChart { get; private set; }
        public CpdTextInputElement MotorLabel { get; private set; }

        /// <summary>
        /// These five wrappers are bound to SelectedMotor elements and are never written here.
        /// </summary>
        public CpdNumericInputElement ActualRatedPower { get; private set; }
        public CpdNumericInputElement ActualRatedCurrent { get; private set; }
        public CpdNumericInputElement ActualRatedTorque { get; private set; }
        public CpdNumericInputElement ActualRelBreakDownTorque { get; private set; }
        public CpdNumericInputElement ActualRelPullupTorque { get; private set; }

        public MotorConfigurator(Middleware.IEngineAdapter engineAdapter,
            INotificationService notificationService,
            IMotorInputs motorState)
        {
            this.notificationService = notificationService;
            this.stsElements = engineAdapter.Elements as List<InputElementBase>;
            // The only caller of the instantiation method, so the bindings and seeded values are
            // fixed at construction.
            InstantiateMotorElements(motorState);
        }

        private void InstantiateMotorElements(IMotorInputs motorState)
        {
            // An empty element list leaves every property null, and nothing is seeded.
            if (!stsElements.Any())
            {
                return;
            }
            // Each lookup returns null when no element has the Id. A found element of another type
            // makes the explicit cast throw InvalidCastException.
            this.IsAutoSelectionWrtRatedCurrent = new CpdBooleanInputElement(
                (BooleanInputElement)this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Motor.AutoSelectionViaRatedCurrent"));
            this.NumberOfPoles = new CpdListInputElement(
                (ListInputElement)this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Motor.NumberOfPolesElement"));
            this.ServiceFactor = new CpdListInputElement(
                (ListInputElement)this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Motor.UsedServiceFactorElement"));
            this.RatedPower = new CpdNumericInputElement
                                    ((NumericInputElement)this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Motor.RatedPowerElement"),
                                                                    this.notificationService);
            this.RatedCurrent = new CpdNumericInputElement((NumericInputElement)this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Motor.RatedCurrentElement"),
                                                                    this.notificationService);
            this.RatedTorque = new CpdNumericInputElement((NumericInputElement)this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Motor.RatedTorqueElement"),
                                                                    this.notificationService);
            // MotorMlfb is bound to the element with Id "DataTab.Motor.MotorLabelElement", while
            // MotorLabel below is bound to "DataTab.Motor.SectionHeader".
            this.MotorMlfb = new CpdTextInputElement((TextInputElement)this.stsElements
                .Find(el => el.Id == "DataTab.Motor.MotorLabelElement"),
                this.notificationService);

            this.SelectedMotorTorqueChart = new CpdChartElement(
               (ChartElement)this.stsElements.Find(element =>
                                                                   element.Id == "DataTab.SelectedMotorTorqueChart"));
            this.MotorLabel = new CpdTextInputElement((TextInputElement)this.stsElements.Find(element =>
                                                                   element.Id == "DataTab.Motor.SectionHeader"), this.notificationService);

            this.ActualRatedPower = new CpdNumericInputElement(
                (NumericInputElement)this.stsElements.Find(el => el.Id == "SelectedMotor.RatedPowerElement"), this.notificationService);
            this.ActualRatedCurrent = new CpdNumericInputElement(
                (NumericInputElement)this.stsElements.Find(el => el.Id == "SelectedMotor.RatedCurrentElement"), this.notificationService);
            this.ActualRatedTorque = new CpdNumericInputElement(
                (NumericInputElement)this.stsElements.Find(el => el.Id == "SelectedMotor.RatedTorqueElement"), this.notificationService);
            this.ActualRelPullupTorque = new CpdNumericInputElement(
                (NumericInputElement)this.stsElements.Find(el => el.Id == "SelectedMotor.RelPullupTorqueElement"), this.notificationService);
            this.ActualRelBreakDownTorque = new CpdNumericInputElement(
                (NumericInputElement)this.stsElements.Find(el => el.Id == "SelectedMotor.RelBreakDownTorqueElement"), this.notificationService);

            // Bindings exist before this check, so a default model yields elements that keep their
            // own initial values.
            if (motorState == default)
            {
                return;
            }

            this.IsAutoSelectionWrtRatedCurrent.Value = motorState.IsAutoSelectionWrtRatedCurrent;
            // This tests the model flag, not the wrapper. With the flag false and a RatedPower of
            // 7.5, RatedPower gets "7.5" and RatedCurrent is left as it was; with the flag true,
            // only RatedCurrent is written.
            if (!motorState.IsAutoSelectionWrtRatedCurrent)
            {
                this.RatedPower.Value = motorState.RatedPower.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                this.RatedCurrent.Value = motorState.RatedCurrent.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            // The int cast then invariant formatting writes the integer form, so a pole count
            // whose integer value is 4 becomes "4".
            this.NumberOfPoles.Value = ((int)motorState.NumberOfPoles).ToString(System.Globalization.CultureInfo.InvariantCulture);
            this.ServiceFactor.Value = GetServiceFactor(motorState.UsedServiceFactor);
        }

        /// <summary>
        /// Maps the enum to text equal to the number in the member name divided by 1000, so
        /// SERVICEFACTOR_1125 gives "1.125". Any other value, including undefined numbers, gives
        /// "1".
        /// </summary>
        private string GetServiceFactor(API.Model.Enums.ServiceFactor usedServiceFactor)
        {
            return usedServiceFactor switch
            {
                API.Model.Enums.ServiceFactor.SERVICEFACTOR_1000 => "1",
                API.Model.Enums.ServiceFactor.SERVICEFACTOR_1050 => "1.05",
                API.Model.Enums.ServiceFactor.SERVICEFACTOR_1100 => "1.1",
                API.Model.Enums.ServiceFactor.SERVICEFACTOR_1125 => "1.125",
                API.Model.Enums.ServiceFactor.SERVICEFACTOR_1150 => "1.15",
                API.Model.Enums.ServiceFactor.SERVICEFACTOR_1200 => "1.2",
                API.Model.Enums.ServiceFactor.SERVICEFACTOR_1250 => "1.25",
                _ => "1",
            };
        }
    }
}
