/*
 * Tests how the container starts up and how its engine adapter works. The language and unit system
 * passed to the constructor choose the element texts, and the setting storage answers keys. The
 * adapter sends a name to a registered handler or turns it into an element update. A name made of
 * "Update." and an element id writes that element. A name made of
 * "CalculateAllowedNumberOfDecimalDigits." and an id asks how many decimal digits that element
 * allows. An action registered under a name wins over a function of the same name. The last test
 * covers LoadBuilder, which describes a load with strings and leaves the fields of the way not
 * chosen empty.
 */
using System.Globalization;
using AppContainer.API.InputObjects;
using AppContainer.API.OutputObjects;
using AppContainer.InputObjects;
using Siemens.Sirius.Sts.AppContainer.ExternalDependencies;
using Sts.Engine;
using Xunit;

namespace AppContainer.Tests
{
    public class ContainerTests
    {
        [Fact]
        public void Container_boots_the_engine_with_its_language_and_units_and_looks_up_texts()
        {
            // The default container shows English texts in kW; "de" with "US" gives German texts
            // with the unit hp.
            var english = new StsAppContainer();
            var german = new StsAppContainer("de", "US");

            Assert.Equal("Rated power [kW]", english.Element<NumericInputElement>("DataTab.Motor.RatedPowerElement").DisplayText);
            Assert.Equal("Bemessungsleistung [hp]", german.Element<NumericInputElement>("DataTab.Motor.RatedPowerElement").DisplayText);
            Assert.Null(english.ContainerCultureName);
            Assert.Equal("de", german.ContainerCultureName);
            // GetText uses the culture it is given, not the container's language: the German
            // container still answers "Yes" for the invariant culture.
            Assert.Equal("Ja", german.GetText("Main.Yes", new CultureInfo("de-DE")));
            Assert.Equal("Yes", german.GetText("Main.Yes", CultureInfo.InvariantCulture));
        }

        [Fact]
        public void Setting_storage_keeps_saved_values_and_answers_null_for_a_missing_key()
        {
            // The storage answers "UILanguage" with the language given to its constructor. A saved
            // key reads back, and a key that was never set answers null.
            var storage = new WinApplicationSettingStorage("de", "US");

            storage.SaveKey("MetricSystem", "SI");

            Assert.Equal("de", storage.GetKey<string>("UILanguage"));
            Assert.Equal("SI", storage.GetKey<string>("MetricSystem"));
            Assert.Null(storage.GetKey<string>("DefaultsSI"));
            Assert.Null(storage.GetKey<string>("NoSuchKey"));
        }

        [Fact]
        public void Adapter_runs_registered_handlers_and_raises_and_records_engine_changes()
        {
            var adapter = new StsAppContainer().engineAdapter;
            string greeted = null;
            var raised = new List<(object Sender, EntityChanged Change)>();
            // An action returns nothing. A plain function's result comes back as a one-item array,
            // and an array function's items come back one per entry.
            adapter.RegisterAction("Greet", value => greeted = value);
            adapter.RegisterFunction("Twice", value => value + value);
            adapter.RegisterFunctionArrayResult("Split", value => value.Split(','));
            // The sender of EnginePropertyChanged is the adapter's Handle string, as the Contains
            // check below compares.
            adapter.EnginePropertyChanged += (sender, change) => raised.Add((sender, change));

            Assert.True(adapter.Invoke("Greet", "hello"));
            Assert.Equal(new object[] { "abab" }, adapter.SearchAndInvokeFunction("Twice", "ab"));
            Assert.Equal(new object[] { "a", "b" }, adapter.SearchAndInvokeFunction("Split", "a,b"));
            // InvokeMany is true here, where a registered action and an element update both
            // succeed in one batch.
            Assert.True(adapter.InvokeMany(new List<UserAction>
            {
                new UserAction { Action = "Greet", Value = "again" },
                new UserAction { Action = "Update.DataTab.Supply.FrequencyElement", Value = "60" },
            }));

            Assert.Equal("again", greeted);
            // An element update both raises EnginePropertyChanged with property name "value" and
            // records the same change in EngineUpdates.
            Assert.Contains(raised, change => (string)change.Sender == adapter.Handle
                && change.Change.inputElement.Id == "DataTab.Supply.FrequencyElement" && change.Change.propertyName == "value");
            Assert.Contains(adapter.EngineUpdates, change => change.inputElement.Id == "DataTab.Supply.FrequencyElement" && change.propertyName == "value");
        }

        [Fact]
        public void Invoke_fails_for_an_unknown_name_a_refused_update_and_a_read_only_element()
        {
            var container = new StsAppContainer();
            var adapter = container.engineAdapter;

            // Invoke returns false for an id with no element, for the voltage value 230 that the
            // engine refuses, and for the read-only FinalArticleNumber. Only the accepted "690"
            // changes the element.
            Assert.False(adapter.Invoke("Update.DataTab.Supply.NoSuchElement", "400"));
            Assert.False(adapter.Invoke("Update.DataTab.Supply.VoltageElement", "230"));
            Assert.False(adapter.Invoke("Update.SelectionTab.FinalArticleNumber", "X"));
            Assert.True(adapter.Invoke("Update.DataTab.Supply.VoltageElement", "690"));
            Assert.Equal("690", container.ValueOf("DataTab.Supply.VoltageElement"));
        }

        [Fact]
        public void An_action_takes_priority_over_a_function_of_the_same_name()
        {
            var container = new StsAppContainer();
            var adapter = container.engineAdapter;
            var actionRan = false;
            adapter.Invoke("Update.DataTab.Supply.VoltageElement", "690");
            // NewSimulation otherwise resets the voltage to "400". The registered action runs in
            // its place, so "690" survives.
            adapter.RegisterAction("NewSimulation", value => actionRan = true);

            Assert.True(adapter.Invoke("NewSimulation", ""));

            Assert.True(actionRan);
            Assert.Equal("690", container.ValueOf("DataTab.Supply.VoltageElement"));
        }

        /// <summary>
        /// For rated power the digit count depends on the value: "250" gives 0, and text that is
        /// not a number gives 2. The load shaft element gives 3 for "250".
        /// </summary>
        [Theory]
        [InlineData("DataTab.Motor.RatedPowerElement", "250", 0)]
        [InlineData("DataTab.Motor.RatedPowerElement", "not a number", 2)]
        [InlineData("DataTab.Load.LoadShaftElement", "250", 3)]
        public void Decimal_digits_come_from_the_element_calculator_or_its_fixed_digits(string id, string value, int expected)
        {
            var adapter = new StsAppContainer().engineAdapter;

            // The count comes back wrapped in a one-item object array, like the result of any
            // other function.
            Assert.Equal(new object[] { expected }, adapter.SearchAndInvokeFunction($"CalculateAllowedNumberOfDecimalDigits.{id}", value));
        }

        [Fact]
        public void Load_builder_describes_the_load_by_class_by_type_or_by_either_inertia_method()
        {
            var builder = new LoadBuilder();

            // The first argument picks the way. With true, only the load class and starting time
            // are filled and the curve type stays empty. With false, only the curve type, torque
            // and type-based estimator are filled and the class stays empty.
            var byClass = builder.BuildDefaultLoad(true, "LoadClass_20", "12", "LoadType_Fan", "80");
            var byType = builder.BuildDefaultLoad(false, "LoadClass_20", "12", "LoadType_Fan", "80");
            // A manually given moment of inertia sets the method to "None" and keeps "2.5". The
            // starting time variant names its own estimator and leaves the moment of inertia
            // empty.
            var manual = builder.BuildLoadBasedOnLoadType_ManualMOI("LoadType_Mill", "90", "2.5");
            var byStartingTime = builder.BuildLoadBasedOnLoadType_MOIbasedOnStartingTime("LoadType_Mill", "90", "StartingMethod_StarDelta", "20");

            Assert.Equal(("true", "LoadClass_20", "12", ""), (byClass.isSimulationBasedOnLoadClass, byClass.loadClass, byClass.estimatedStartingTime, byClass.loadCurveType));
            Assert.Equal(("false", "LoadType_Fan", "80", "MomentOfInertiaEstimatorWithKnownTypeOfLoad", ""),
                (byType.isSimulationBasedOnLoadClass, byType.loadCurveType, byType.percentageTorqueAtRatedSpeed, byType.momentOfInertiaCalculationMethod, byType.loadClass));
            Assert.Equal(("false", "None", "2.5"), (manual.isSimulationBasedOnLoadClass, manual.momentOfInertiaCalculationMethod, manual.momentOfInertia));
            Assert.Equal(("MomentOfInertiaEstimatorWithKnownStartingTime", "StartingMethod_StarDelta", "20", ""),
                (byStartingTime.momentOfInertiaCalculationMethod, byStartingTime.startingMethod, byStartingTime.startingTimeForMoICalculation, byStartingTime.momentOfInertia));
        }
    }
}
