/*
 * Binds the load-related input, list and chart elements by Id from the engine adapter's element
 * list, wraps them in Cpd adapter types and seeds them from ILoadInputs. Seeding branches on
 * IsSimulationBasedOnLoadClass. Load-class mode writes class type, real starting time and relative
 * starting current limit, then stops. Load-curve mode writes load type, torque and estimation
 * method, and InitializeMomentOfInertiaValues then fills further fields chosen by the method's
 * key. That call must follow the estimation-method assignment, because it reads that wrapper's
 * Value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Sts.Engine;
using Sts.Engine.VirtualUI;
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.Load
{
    public class LoadConfigurator : ILoadSimulation
    {
        /// <summary>
        /// The adapter's element collection viewed as a List for Id lookups. It is the same
        /// instance, not a copy.
        /// </summary>
        private readonly List<InputElementBase> stsElements;
        /// <summary>
        /// Passed only to the text and numeric wrappers; the boolean, list and chart wrappers are
        /// built without it.
        /// </summary>
        private readonly INotificationService notificationService;

        public CpdBooleanInputElement IsSimulationBasedOnLoadClass { get; private set; }
        public CpdListInputElement LoadType { get; private set; }
        public CpdListInputElement LoadClassType { get; private set; }
        public CpdListInputElement RelStartingCurrentLimit { get; private set; }
        public CpdTextInputElement LoadLabel { get; private set; }
        public CpdTextInputElement CustomLoad { get; private set; }
        public CpdTextInputElement MomentOfInertia { get; private set; }
        public CpdNumericInputElement LoadShaft { get; private set; }
        public CpdNumericInputElement TorqueAtRatedSpeed { get; private set; }
        public CpdListInputElement MomentOfInertiaEstimationMethod { get; private set; }
        public CpdChartElement SelectedLoadTorqueChart { get; private set; }
        public CpdNumericInputElement StartingTime { get; private set; }
        /// <summary>
        /// Bound to an element in the GraphTab group, not DataTab. It is only written in load-class
        /// mode.
        /// </summary>
        public CpdNumericInputElement RealStartingTime { get; private set; }
        public CpdListInputElement StartingMethod { get; private set; }

        public LoadConfigurator(Middleware.IEngineAdapter engineAdapter,
            INotificationService notificationService,
            ILoadInputs loadState)
        {
            this.notificationService = notificationService;
            this.stsElements = engineAdapter.Elements as List<InputElementBase>;
            // The only caller of the instantiation method, so all wrappers and seeded values are
            // fixed at construction.
            InstantiateLoadElements(loadState);
        }

        private void InstantiateLoadElements(ILoadInputs loadState)
        {
            // An empty element list leaves every property null, and nothing is seeded.
            if (!stsElements.Any())
            {
                return;
            }

            // Each lookup returns null when no element has the Id. A found element of another type
            // makes the explicit cast throw InvalidCastException.
            this.IsSimulationBasedOnLoadClass = new CpdBooleanInputElement(
                (BooleanInputElement) this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Load.simulationBasedOnLoadClass"));

            this.LoadType = new CpdListInputElement(
                (ListInputElement)this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Load.LoadTypeElement"));
            this.LoadClassType = new CpdListInputElement(
                (ListInputElement)this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Load.LoadClassTypeElement"));
            this.RelStartingCurrentLimit = new CpdListInputElement(
                (ListInputElement)this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Load.RelStartingCurrentElement"));
            this.LoadLabel = new CpdTextInputElement(
               (TextInputElement)this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Load.LoadLabelElement"), this.notificationService);
            this.MomentOfInertia = new CpdTextInputElement(
                (TextInputElement)this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Load.MomentOfInertiaElement"), this.notificationService);

            this.TorqueAtRatedSpeed = new CpdNumericInputElement(
                (NumericInputElement)this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Load.TorqueAtRatedSpeedElement"), this.notificationService);
            this.LoadShaft = new CpdNumericInputElement(
                (NumericInputElement)this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Load.LoadShaftElement"), this.notificationService);
           this.MomentOfInertiaEstimationMethod = new CpdListInputElement(
                (ListInputElement)this.stsElements.Find(element =>
                                                                    element.Id == "DataTab.Load.EstimationMethodElement"));
            this.SelectedLoadTorqueChart = new CpdChartElement(
               (ChartElement)this.stsElements.Find(element =>
                                                                   element.Id == "DataTab.Load.LoadTorqueChartElement"));

            this.StartingTime = new CpdNumericInputElement(
               (NumericInputElement)this.stsElements.Find(element =>
                                                                  element.Id == "DataTab.Load.StartingTimeElement"), this.notificationService);

            this.StartingMethod = new CpdListInputElement(
                (ListInputElement)this.stsElements.Find(element =>
                                                                   element.Id == "DataTab.Load.StartingMethodElement"));

            this.RealStartingTime = new CpdNumericInputElement(
               (NumericInputElement)this.stsElements.Find(element =>
                                                                   element.Id == "GraphTab.RealStartingTime"), this.notificationService);

            // The wrappers are bound before this check, so a default model still yields usable
            // elements with their own initial values.
            if (loadState == default)
            {
                return;
            }

            this.IsSimulationBasedOnLoadClass.Value = loadState.IsSimulationBasedOnLoadClass;
            // The branch tests the value just written to the wrapper, so the write above must come
            // first.
            if (this.IsSimulationBasedOnLoadClass.Value)
            {
                // When GetValue yields null, the list's first item is used, or null if the list
                // has no items.
                this.LoadClassType.Value = this.LoadClassType.GetValue(loadState.LoadClassInputs.LoadClass) ?? this.LoadClassType.Items.FirstOrDefault();
                // Invariant culture keeps a dot as the decimal separator: 2.5 becomes "2.5".
                this.RealStartingTime.Value = loadState.LoadClassInputs.EstimatedStartingTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
                this.RelStartingCurrentLimit.Value = GetRelativeStartingCurrentLimit(loadState.LoadClassInputs.RelativeStartingCurrentLimit);
                // Returning here leaves all load-curve fields untouched in load-class mode.
                return;
            }
            // The same fallback as the class type applies: the first list item when GetValue
            // yields null.
            this.LoadType.Value = this.LoadType.GetValue(loadState.LoadTypeInputs.LoadCurveType) ?? this.LoadType.Items.FirstOrDefault();
            // Zero is treated as unset and becomes "100"; 80 becomes "80".
            this.TorqueAtRatedSpeed.Value = loadState.LoadTypeInputs.PercentageTorqueAtRatedSpeed != 0
                    ? loadState.LoadTypeInputs.PercentageTorqueAtRatedSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture)
                    : "100";
            // When GetValue yields null, the fallback is the second item if there are at least two
            // items. With items [A, B, C] it picks B, with [A] it picks A, and with no items it
            // picks null.
            this.MomentOfInertiaEstimationMethod.Value = this.MomentOfInertiaEstimationMethod
                                                            .GetValue(loadState.LoadTypeInputs.MomentOfInertiaCalculationMethod)
                                                            ?? (this.MomentOfInertiaEstimationMethod.Items.Count() > 1
                                                                ? this.MomentOfInertiaEstimationMethod.Items.ElementAt(1)
                                                                : this.MomentOfInertiaEstimationMethod.Items.FirstOrDefault());

            // Reads the Value assigned just above, so this call must stay after that assignment.
            InitializeMomentOfInertiaValues(this.MomentOfInertiaEstimationMethod.Value, loadState.LoadTypeInputs);
        }

        /// <summary>
        /// Maps the enum to multiplier text equal to the number in the member name divided by 100,
        /// so RelativeStartingCurrent_350 gives "3.5". Any other value, including numbers not
        /// defined in the enum, gives "4".
        /// </summary>
        private string GetRelativeStartingCurrentLimit(API.Model.Enums.RelativeStartingCurrentLimit relativeStartingCurrentLimit)
        {
            return relativeStartingCurrentLimit switch
            {
                API.Model.Enums.RelativeStartingCurrentLimit.RelativeStartingCurrent_150 => "1.5",
                API.Model.Enums.RelativeStartingCurrentLimit.RelativeStartingCurrent_200 => "2",
                API.Model.Enums.RelativeStartingCurrentLimit.RelativeStartingCurrent_250 => "2.5",
                API.Model.Enums.RelativeStartingCurrentLimit.RelativeStartingCurrent_300 => "3",
                API.Model.Enums.RelativeStartingCurrentLimit.RelativeStartingCurrent_350 => "3.5",
                API.Model.Enums.RelativeStartingCurrentLimit.RelativeStartingCurrent_400 => "4",
                API.Model.Enums.RelativeStartingCurrentLimit.RelativeStartingCurrent_450 => "4.5",
                API.Model.Enums.RelativeStartingCurrentLimit.RelativeStartingCurrent_500 => "5",
                API.Model.Enums.RelativeStartingCurrentLimit.RelativeStartingCurrent_550 => "5.5",
                API.Model.Enums.RelativeStartingCurrentLimit.RelativeStartingCurrent_600 => "6",
                API.Model.Enums.RelativeStartingCurrentLimit.RelativeStartingCurrent_650 => "6.5",
                API.Model.Enums.RelativeStartingCurrentLimit.RelativeStartingCurrent_700 => "7",
                API.Model.Enums.RelativeStartingCurrentLimit.RelativeStartingCurrent_750 => "7.5",
                API.Model.Enums.RelativeStartingCurrentLimit.RelativeStartingCurrent_800 => "8",
                _ => "4",
            };
        }

        /// <summary>
        /// Turns the chosen display value back into a key and fills fields for two keys only.
        /// "None" writes the moment of inertia into LoadShaft.
        /// "MomentOfInertiaEstimatorWithKnownStartingTime" writes the starting method and starting
        /// time. Any other key writes nothing. Equals here is an ordinal, case-sensitive
        /// comparison.
        /// </summary>
        private void InitializeMomentOfInertiaValues(string value, ILoadTypeInputs loadTypeInputs)
        {
            string key = this.MomentOfInertiaEstimationMethod.GetKey(value);
            if (key.Equals("None"))
            {
                // Invariant culture, so 0.35 is written as "0.35" whatever the UI culture.
                this.LoadShaft.Value = loadTypeInputs.MomentOfInertia.ToString(System.Globalization.CultureInfo.InvariantCulture);
                return;
            }

            if (key.Equals("MomentOfInertiaEstimatorWithKnownStartingTime"))
            {
                // When GetValue yields null, the first starting-method item is used, or null if
                // there are none.
                this.StartingMethod.Value =
                    this.StartingMethod.GetValue(loadTypeInputs.StartingMethod)
                    ?? this.StartingMethod.Items.FirstOrDefault();
                this.StartingTime.Value = loadTypeInputs.StartingTimeForMoICalculation.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
