/*
 * Tests the CPD interface that GetCpdInterface opens over the engine. Opening on a SimulationState
 * writes the saved sections into engine elements, and afterwards CPD elements and engine elements
 * stay bound both ways. Saved states can be sparse. A zero number does not reach the engine as
 * zero, and an unknown list key falls back to the first item of its list. Choosing a load class or
 * a way of finding the moment of inertia decides which other fields get written. A notification
 * tied to a field shows as that field's NotificationMessage, and one without a field goes to the
 * notification control.
 */
using System.ComponentModel;
using Siemens.Sirius.Sts.AppContainer.API.Model;
using Siemens.Sirius.Sts.AppContainer.API.Model.Enums;
using Siemens.Sirius.Sts.AppContainer.CpdInterface;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;
using Sts.Engine;
using Sts.Engine.VirtualUI;
using Xunit;

namespace AppContainer.Tests
{
    public class CpdTests
    {
        /// <summary>
        /// A test that doesn't inspect notifications gets a fresh RecordingNotificationControl. A
        /// null state opens without restoring anything.
        /// </summary>
        private static ICpdInterface Open(StsAppContainer container, SimulationState state = null, RecordingNotificationControl control = null)
        {
            return container.GetCpdInterface(control ?? new RecordingNotificationControl(), state);
        }

        [Fact]
        public void Opening_on_a_saved_state_writes_every_section_into_the_engine()
        {
            var container = new StsAppContainer();
            // Every section is filled here. Enum values arrive as their strings: 60 Hz becomes
            // "60", six poles "6", and the 1150 service factor "1.15". SlowSpeedMode lands on the
            // CreepSpeedMode flag, and HmiType on HMIType.
            var state = new SimulationState
            {
                EnvironmentAndSupply = new EnvironmentAndSupplyState { Frequency = Frequency.Frequency_60Hz, Voltage = Voltage.Voltage_690, MaxumumAmbientTemperature = 45, SiteAltitude = 2000 },
                MotorState = new MotorState { RatedPower = 7.5, NumberOfPoles = NumberOfPoles.Six, UsedServiceFactor = ServiceFactor.SERVICEFACTOR_1150 },
                LoadState = new LoadState
                {
                    LoadTypeInputs = new LoadTypeInputs
                    {
                        LoadCurveType = "LoadType_Mill", PercentageTorqueAtRatedSpeed = 80, MomentOfInertiaCalculationMethod = "MomentOfInertiaEstimatorWithKnownStartingTime",
                        StartingMethod = "StartingMethod_StarDelta", StartingTimeForMoICalculation = 20,
                    },
                },
                ApplicationParameters = new ApplicationParametersState { IsCurrentLimiting = true, CurrentLimiting = new CurrentLimitingState { RelativeStartingCurrentLimit = 3.5 } },
                AdditionalFunctions = new AdditionalFunctionsState
                {
                    SlowSpeedMode = true, AtexCertificationWithThermistorMotorProtection = true, AtexCertificationWithCompleteMotorProtection = true,
                    SafetyLevel = "SafetyLevel_High", StoppingMode = "StoppingMode_Soft", StoppingTime = 30, CommunicationModule = "Communication_Ethernet", HmiType = "Hmi_Touch", DisplayConnectionCable = "Cable_Long",
                },
            };

            var cpd = Open(container, state);

            Assert.Equal(("60", "690", "45", "2000"), (container.ValueOf("DataTab.Supply.FrequencyElement"), container.ValueOf("DataTab.Supply.VoltageElement"),
                container.ValueOf("DataTab.Environment.TemperatureElement"), container.ValueOf("DataTab.Environment.AltitudeElement")));
            Assert.Equal(("7.5", "6", "1.15"), (container.ValueOf("DataTab.Motor.RatedPowerElement"), container.ValueOf("DataTab.Motor.NumberOfPolesElement"),
                container.ValueOf("DataTab.Motor.UsedServiceFactorElement")));
            Assert.Equal(("LoadType_Mill", "80", "MomentOfInertiaEstimatorWithKnownStartingTime", "StartingMethod_StarDelta", "20"), (container.ValueOf("DataTab.Load.LoadTypeElement"),
                container.ValueOf("DataTab.Load.TorqueAtRatedSpeedElement"), container.ValueOf("DataTab.Load.EstimationMethodElement"),
                container.ValueOf("DataTab.Load.StartingMethodElement"), container.ValueOf("DataTab.Load.StartingTimeElement")));
            Assert.True(container.FlagOf("GraphTab.IsCurrentLimiting"));
            Assert.Equal("3.5", container.ValueOf("GraphTab.RelStartingCurrent"));
            // Complete motor protection is read through the CPD element rather than the engine,
            // which also checks that the bound element carries the restored value.
            Assert.True(cpd.AdditionalFunctionsSimulation.AtexCertificationWithCompleteMotorProtection.Value);
            Assert.True(container.FlagOf("AdditionalFunctions.AtexCertificationWithThermistorMotorProtection"));
            Assert.True(container.FlagOf("AdditionalFunctions.CreepSpeedMode"));
            Assert.Equal(("SafetyLevel_High", "StoppingMode_Soft", "30", "Communication_Ethernet", "Hmi_Touch", "Cable_Long"), (container.ValueOf("AdditionalFunctions.SafetyLevel"),
                container.ValueOf("AdditionalFunctions.StoppingMode"), container.ValueOf("AdditionalFunctions.StoppingTime"), container.ValueOf("AdditionalFunctions.CommunicationModules"),
                container.ValueOf("AdditionalFunctions.HMIType"), container.ValueOf("AdditionalFunctions.DisplayConnection")));
        }

        [Fact]
        public void Opening_restores_a_load_class_a_voltage_ramp_and_a_motor_chosen_by_current()
        {
            var container = new StsAppContainer();
            // Choosing the motor by current writes "42.5" as rated current and leaves rated power
            // at "11". An unset service factor becomes "1".
            var state = new SimulationState
            {
                MotorState = new MotorState { IsAutoSelectionWrtRatedCurrent = true, RatedCurrent = 42.5, NumberOfPoles = NumberOfPoles.Two },
                LoadState = new LoadState
                {
                    IsSimulationBasedOnLoadClass = true,
                    LoadClassInputs = new LoadClassInputs { LoadClass = "LoadClass_30", EstimatedStartingTime = 25, RelativeStartingCurrentLimit = RelativeStartingCurrentLimit.RelativeStartingCurrent_350 },
                },
                ApplicationParameters = new ApplicationParametersState { VoltageRamp = new VoltageRampState { StartingVoltage = 35, RampUpTime = 12 } },
            };

            Open(container, state);

            Assert.True(container.FlagOf("DataTab.Motor.AutoSelectionViaRatedCurrent"));
            Assert.Equal(("42.5", "11", "2", "1"), (container.ValueOf("DataTab.Motor.RatedCurrentElement"), container.ValueOf("DataTab.Motor.RatedPowerElement"),
                container.ValueOf("DataTab.Motor.NumberOfPolesElement"), container.ValueOf("DataTab.Motor.UsedServiceFactorElement")));
            Assert.True(container.FlagOf("DataTab.Load.simulationBasedOnLoadClass"));
            // By class, "25" becomes GraphTab.RealStartingTime and the 350 limit becomes "3.5",
            // while the load type stays "LoadType_Pump".
            Assert.Equal(("LoadClass_30", "25", "3.5", "LoadType_Pump"), (container.ValueOf("DataTab.Load.LoadClassTypeElement"), container.ValueOf("GraphTab.RealStartingTime"),
                container.ValueOf("DataTab.Load.RelStartingCurrentElement"), container.ValueOf("DataTab.Load.LoadTypeElement")));
            // A voltage ramp writes its starting voltage "35" and time "12". Without current
            // limiting, the relative starting current stays "4".
            Assert.Equal(("35", "12", "4"), (container.ValueOf("GraphTab.StartingVoltage"), container.ValueOf("GraphTab.StartingTime"), container.ValueOf("GraphTab.RelStartingCurrent")));
        }

        [Fact]
        public void Opening_puts_a_given_moment_of_inertia_on_the_load_shaft()
        {
            var container = new StsAppContainer();
            var state = new SimulationState
            {
                LoadState = new LoadState { LoadTypeInputs = new LoadTypeInputs { LoadCurveType = "LoadType_Fan", PercentageTorqueAtRatedSpeed = 90, MomentOfInertiaCalculationMethod = "None", MomentOfInertia = 2.75 } },
            };

            Open(container, state);

            // With method "None", the given 2.75 goes to the load shaft element, and the starting
            // time stays "10" because no starting-time estimate is saved.
            Assert.Equal(("None", "2.75", "10"), (container.ValueOf("DataTab.Load.EstimationMethodElement"), container.ValueOf("DataTab.Load.LoadShaftElement"),
                container.ValueOf("DataTab.Load.StartingTimeElement")));
        }

        [Fact]
        public void Opening_on_no_state_keeps_the_engine_defaults()
        {
            var container = new StsAppContainer();
            // Snapshot of every editable string input before opening. Elements is cast to List to
            // filter it, and opening with no state must leave each value as it was.
            var inputs = ((List<InputElementBase>)container.engineAdapter.Elements).OfType<InputElement<string>>().Where(element => !element.ReadOnly).ToList();
            var before = inputs.Select(element => element.Value).ToList();

            var cpd = Open(container);

            Assert.Equal(before, inputs.Select(element => element.Value));
            // The CPD voltage element shows the engine default "400" right after opening.
            Assert.Equal("400", cpd.EnvironmentAndSupplySimulation.Voltage.Value);
        }

        [Fact]
        public void Restoring_takes_a_saved_zero_as_not_set_and_an_unknown_key_as_the_first_item()
        {
            var container = new StsAppContainer();
            var adapter = container.engineAdapter;
            // These edits differ from what the state yields, so the assertion shows they were
            // overwritten and not kept.
            adapter.Invoke("Update.DataTab.Environment.TemperatureElement", "55");
            adapter.Invoke("Update.DataTab.Environment.AltitudeElement", "3000");
            adapter.Invoke("Update.DataTab.Load.LoadTypeElement", "LoadType_Fan");
            adapter.Invoke("Update.DataTab.Load.TorqueAtRatedSpeedElement", "60");
            adapter.Invoke("Update.GraphTab.RelStartingCurrent", "6");
            var state = new SimulationState
            {
                EnvironmentAndSupply = new EnvironmentAndSupplyState { Frequency = Frequency.Frequency_50Hz, Voltage = Voltage.Voltage_400 },
                LoadState = new LoadState { LoadTypeInputs = new LoadTypeInputs { LoadCurveType = "LoadType_Turbine", MomentOfInertiaCalculationMethod = "MomentOfInertiaEstimatorWithKnownTypeOfLoad" } },
                ApplicationParameters = new ApplicationParametersState { IsCurrentLimiting = true, CurrentLimiting = new CurrentLimitingState() },
            };

            Open(container, state);

            // The unset temperature and altitude become "40" and "1000". The unknown
            // "LoadType_Turbine" becomes the first item, "LoadType_Pump". The zero torque becomes
            // "100", and the empty current limit becomes "4".
            Assert.Equal(("40", "1000", "LoadType_Pump", "100", "4"), (container.ValueOf("DataTab.Environment.TemperatureElement"), container.ValueOf("DataTab.Environment.AltitudeElement"),
                container.ValueOf("DataTab.Load.LoadTypeElement"), container.ValueOf("DataTab.Load.TorqueAtRatedSpeedElement"), container.ValueOf("GraphTab.RelStartingCurrent")));
        }

        [Fact]
        public void Editing_a_cpd_element_reaches_the_engine_and_engine_changes_reach_the_bound_elements()
        {
            var container = new StsAppContainer();
            var cpd = Open(container);
            var raised = new List<string>();
            // ActualRatedCurrent is fed by the engine, so its PropertyChanged shows that engine
            // recalculations reach bound CPD elements.
            cpd.MotorSimulation.ActualRatedCurrent.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            cpd.MotorSimulation.RatedPower.Value = "15";
            cpd.MotorSimulation.RatedTorque.Value = "100";
            cpd.EnvironmentAndSupplySimulation.Voltage.Value = "690";
            cpd.LoadSimulation.IsSimulationBasedOnLoadClass.Value = true;
            // LoadClassType takes the shown text "CLASS 30", and the engine stores the key
            // "LoadClass_30".
            cpd.LoadSimulation.LoadClassType.Value = "CLASS 30";

            Assert.Equal(("15", "690", "LoadClass_30"), (container.ValueOf("DataTab.Motor.RatedPowerElement"), container.ValueOf("DataTab.Supply.VoltageElement"),
                container.ValueOf("DataTab.Load.LoadClassTypeElement")));
            Assert.True(container.FlagOf("DataTab.Load.simulationBasedOnLoadClass"));
            Assert.Contains("Value", raised);
            Assert.Equal(container.ValueOf("SelectedMotor.RatedCurrentElement"), cpd.MotorSimulation.ActualRatedCurrent.Value);
            // RatedTorque writes the entered "100". ActualRatedTorque instead shows the engine's
            // value for the selected motor, so the two differ.
            Assert.Equal(("100", "98.45"), (container.ValueOf("DataTab.Motor.RatedTorqueElement"), cpd.MotorSimulation.ActualRatedTorque.Value));
        }

        [Fact]
        public void A_refused_value_shows_on_its_field_and_a_notification_with_no_field_goes_to_the_control()
        {
            var container = new StsAppContainer();
            var control = new RecordingNotificationControl();
            var cpd = Open(container, control: control);
            // The notification's Title follows the type of the engine's latest notification:
            // "Error" after the empty value, "Warning" after "900".
            var notification = new CpdNotification(container.engineAdapter.Elements);

            // The empty value is refused, so the message lands on RatedPower and the control
            // receives nothing.
            cpd.MotorSimulation.RatedPower.Value = "";

            Assert.Equal("A value is required.", cpd.MotorSimulation.RatedPower.NotificationMessage);
            Assert.Empty(control.Notifications);
            Assert.Equal("Error", notification.Title);

            // "900" lies inside the range but raises a warning with no field, so that warning goes
            // to the control.
            cpd.MotorSimulation.RatedPower.Value = "900";

            var warning = Assert.Single(control.Notifications);
            Assert.Equal(("Warning", null), (warning.Type, warning.FieldId));
            Assert.Equal("Warning", notification.Title);
        }

        [Fact]
        public void A_field_notification_reaches_only_the_field_it_names()
        {
            // German with SI gives German messages. "0" is below the 0.1 to 1500 A range.
            // Forty-one characters exceed the label's limit of 40, so TextInputElement refuses the
            // text and raises the character limit error.
            var container = new StsAppContainer("de", "SI");
            var control = new RecordingNotificationControl();
            var cpd = Open(container, control: control);

            cpd.MotorSimulation.RatedCurrent.Value = "0";
            cpd.LoadSimulation.LoadLabel.Value = new string('x', 41);

            Assert.Equal("Geben Sie einen Wert von 0.1 bis 1500 A ein.", cpd.MotorSimulation.RatedCurrent.NotificationMessage);
            Assert.Equal("Geben Sie höchstens 40 Zeichen ein.", cpd.LoadSimulation.LoadLabel.NotificationMessage);
            // Fields that no notification names keep a null message, and the control stays empty
            // because both notifications name a field.
            Assert.Null(cpd.MotorSimulation.RatedPower.NotificationMessage);
            Assert.Null(cpd.MotorSimulation.MotorMlfb.NotificationMessage);
            Assert.Empty(control.Notifications);
            Assert.Equal("Fehler", new CpdNotification(container.engineAdapter.Elements).Title);
        }

        [Fact]
        public void List_elements_map_shown_texts_and_keys_and_fall_back_to_the_first_item()
        {
            var container = new StsAppContainer();
            var loadType = Open(container).LoadSimulation.LoadType;

            // GetKey maps shown text to a key, and GetValue maps a key to shown text. An unknown
            // text or key, and a null key, fall back to the first item, Pump.
            Assert.Equal(("LoadType_Fan", "LoadType_Pump"), (loadType.GetKey("Fan"), loadType.GetKey("Turbine")));
            Assert.Equal(("Fan", "Pump", "Pump"), (loadType.GetValue("LoadType_Fan"), loadType.GetValue(null), loadType.GetValue("LoadType_Turbine")));

            loadType.Value = "Fan";
            // Setting "Turbine" after "Fan" writes the fallback "LoadType_Pump" rather than
            // keeping "LoadType_Fan".
            loadType.Value = "Turbine";

            Assert.Equal("LoadType_Pump", container.ValueOf("DataTab.Load.LoadTypeElement"));
        }

        [Fact]
        public void Soft_starter_selection_lists_the_starters_found_and_hands_the_choice_to_the_engine()
        {
            var container = new StsAppContainer();
            var selection = Open(container).SoftStarterSelection;
            var raised = new List<string>();
            // The handler is attached before the "250" update, so the refill of the collection is
            // recorded as "Collection".
            selection.SoftStarters.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
            container.engineAdapter.Invoke("Update.DataTab.Motor.RatedPowerElement", "250");

            var starters = selection.SoftStarters.Collection.ToList();
            // Choosing by Id hands the choice to the engine. FinalArticleNumber and the
            // inside-delta flag then follow the second starter.
            selection.SoftStarters.SelectionId = starters[1].Id.Value;

            var found = container.Element<CollectionElement<SoftStarterElement>>("SelectionTab.SoftStarters").Value;
            Assert.Equal(found.Select(starter => starter.IdElement.Value), starters.Select(starter => starter.Id.Value));
            Assert.Equal(new[] { "SXH0470Heavy_AdditionalFan", "SXH0640Heavy_AdditionalFan_InsideDelta", "SXH0810Heavy_AdditionalFan_InsideDelta" },
                starters.Select(starter => starter.Description));
            Assert.Equal(starters[1].Id.Value, container.ValueOf("SelectionTab.SelectedStarterId"));
            Assert.Equal(starters[1].ArticleNumber.Value, selection.FinalArticleNumber.Value);
            Assert.True(selection.IsSelectedSoftStarterInsideDelta.Value);
            var bound = Assert.IsAssignableFrom<INotifyPropertyChanged>(starters[1].ArticleNumber);
            bound.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
            // The article number is changed on the engine's starter, not the CPD one, so the bound
            // CPD element must raise Value, DisplayText and NotificationMessage.
            found[1].ArticleNumber.UpdateValue("SXH0640-1DA1");
            Assert.Equal(new[] { "Collection", "SelectionId", "Value", "DisplayText", "NotificationMessage" }, raised.Distinct());
        }
    }
}
