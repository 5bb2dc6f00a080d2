/*
 * Tests the console and app interfaces of StsAppContainer by driving them with input objects and
 * reading the engine's elements back through container.ValueOf, container.FlagOf and
 * container.Element. Every test builds its own container, so engine state never carries from one
 * test to the next. Console tests start from TestSupport.Form, where only the rated value changes
 * between calls. App interface tests pass one input object per section: supply and environment,
 * motor, load, application parameters and additional functions. The engine stores values as text,
 * so "1.15" and "2.5" are compared as strings, not as parsed numbers.
 */
using AppContainer.InputObjects;
using Sts.Engine;
using Sts.Engine.VirtualUI;
using Xunit;

namespace AppContainer.Tests
{
    public class ConsoleTests
    {
        [Fact]
        public void DoCalculation_pushes_every_field_of_the_form_into_the_engine()
        {
            // The console is taken from this container, so its calls and container.ValueOf read
            // the same engine.
            var container = new StsAppContainer();
            var console = container.GetConsoleInterface();

            // DoCalculation writes the whole form before GetElementSubset reads it, so the subset
            // shows every field at once.
            console.DoCalculation(TestSupport.Form("30"));
            var subset = console.GetElementSubset();

            // One tuple compares all four supply and environment values, so a failure reports
            // every field together.
            Assert.Equal(("60", "500", "45", "2000"), (subset.frequencyElement.Value, subset.voltageElement.Value, subset.temperatureElement.Value, subset.altitudeElement.Value));
            Assert.False(subset.autoSelectionViaRatedCurrentElement.Value);
            Assert.Equal(("30", "6", "1.15", "LoadClass_20"), (subset.ratedPowerElement.Value, subset.numberOfPolesElement.Value, subset.usedServiceFactorElement.Value, subset.loadClassType.Value));
            // Besides the motor values, the form also turns on the load class flag, current
            // limiting and overload protection.
            Assert.True(container.FlagOf("DataTab.Load.simulationBasedOnLoadClass"));
            Assert.Equal(("12", "3.5"), (container.ValueOf("GraphTab.RealStartingTime"), container.ValueOf("GraphTab.RelStartingCurrent")));
            Assert.True(container.FlagOf("GraphTab.IsCurrentLimiting"));
            Assert.True(container.FlagOf("AdditionalFunctions.MotorOverloadProtection"));
        }

        /// <summary>
        /// Both rows are refused. An empty string breaks the required rule, and 5000 lies above the
        /// 0.1 to 1000 kW range named in the message.
        /// </summary>
        [Theory]
        [InlineData("", "Error_ValueIsRequired", "A value is required.")]
        [InlineData("5000", "Error_ValueOutOfRangeWithUnits", "Enter a value from 0.1 to 1000 kW.")]
        public void DoCalculation_gets_the_engine_notification_for_a_refused_rated_value(string ratedValue, string notificationId, string text)
        {
            var container = new StsAppContainer();

            container.GetConsoleInterface().DoCalculation(TestSupport.Form(ratedValue));

            // The engine's latest notification is read from the element with id
            // "NotificationElement". Its FieldId names the rated power element that refused the
            // value.
            var notification = container.Element<NotificationElement>("NotificationElement").Value;
            Assert.Equal((notificationId, "DataTab.Motor.RatedPowerElement", "Error", text), (notification.NotificationId, notification.FieldId, notification.Type, notification.Text));
            // After the refusal the element still holds "11", its value from before the update.
            Assert.Equal("11", container.ValueOf("DataTab.Motor.RatedPowerElement"));
        }

        [Fact]
        public void SetLoad_chooses_the_load_type_by_its_shown_name()
        {
            var container = new StsAppContainer();
            var console = container.GetConsoleInterface();
            // The form runs first so that its load class flag is on; SetLoad must then turn it
            // off, as the last assertion checks.
            console.DoCalculation(TestSupport.Form("30"));

            // SetLoad takes the shown name, and the engine stores the matching key
            // LoadType_Conveyor.
            console.SetLoad("Conveyor belt");

            Assert.Equal("LoadType_Conveyor", container.ValueOf("DataTab.Load.LoadTypeElement"));
            Assert.False(container.FlagOf("DataTab.Load.simulationBasedOnLoadClass"));
        }

        [Fact]
        public void DoMockSimulation_reads_back_the_starters_found_for_the_form()
        {
            var container = new StsAppContainer();
            var console = container.GetConsoleInterface();
            // found.Value is read only after the second run, so it holds the starters found for
            // the form with rated value "200".
            var found = container.Element<CollectionElement<SoftStarterElement>>("SelectionTab.SoftStarters");

            console.DoCalculation(TestSupport.Form("30"));
            // The result for the "30" form is kept so that its smallest starter current can be
            // compared with the one for "200".
            var forSmallMotor = console.DoMockSimulation();
            console.DoCalculation(TestSupport.Form("200"));
            var forLargeMotor = console.DoMockSimulation();

            Assert.Equal(found.Value.Select(starter => starter.ArticleNumber.Value), forLargeMotor.Select(starter => starter.ArticleNumber));
            Assert.NotEmpty(forLargeMotor);
            // A larger rated value must raise the weakest starter offered, so the smallest rated
            // current for "200" is above the smallest for "30".
            Assert.True(forLargeMotor.Min(starter => starter.RatedCurrent) > forSmallMotor.Min(starter => starter.RatedCurrent));
            // The needed current is the selected motor's rated current times 1.15, the service
            // factor the form sets. For example, a 100 A motor needs at least 115 A. The value is
            // parsed with the invariant culture because the engine writes a decimal point.
            var neededCurrent = double.Parse(container.ValueOf("SelectedMotor.RatedCurrentElement"), System.Globalization.CultureInfo.InvariantCulture) * 1.15;
            Assert.All(forLargeMotor, starter => Assert.True(starter.RatedCurrent >= neededCurrent));
            // Every starter carries the form's starting time "12" and "CLASS 20", which goes with
            // the form's LoadClass_20.
            Assert.All(forLargeMotor, starter => Assert.Equal(("12", "CLASS 20"), (starter.RealStartingTime, starter.OverloadClass)));
        }

        [Fact]
        public void App_interface_drives_the_engine_and_reads_its_charts()
        {
            var container = new StsAppContainer();
            var app = container.appInterface;

            app.InputEnvironmentAndSupply(new EnvironmentAndSupply("60", "690", "50", "3000"));
            // With the first argument "true", "120" goes to the rated current element, as the
            // assertion below shows.
            app.InputMotor(new Motor("true", "120", "2", "1.1"));
            app.InputLoad(new LoadBuilder().BuildLoadBasedOnLoadType("LoadType_Compressor", "80"));
            // Current limiting is on, so "2.5" is sent as the limit. The first point of the
            // current chart has that value as its y.
            app.InputApplicationParameteres(new ApplicationParameters("true", "40", "10", "2.5"));
            app.InputAdditionalFunctions(new AdditionalFunctions("true", "6", "40"));

            Assert.Equal(("60", "690", "50", "3000"), (container.ValueOf("DataTab.Supply.FrequencyElement"), container.ValueOf("DataTab.Supply.VoltageElement"),
                container.ValueOf("DataTab.Environment.TemperatureElement"), container.ValueOf("DataTab.Environment.AltitudeElement")));
            Assert.Equal(("120", "2", "1.1", "LoadType_Compressor"), (container.ValueOf("DataTab.Motor.RatedCurrentElement"), container.ValueOf("DataTab.Motor.NumberOfPolesElement"),
                container.ValueOf("DataTab.Motor.UsedServiceFactorElement"), container.ValueOf("DataTab.Load.LoadTypeElement")));
            Assert.True(container.FlagOf("AdditionalFunctions.MotorOverloadProtection"));
            // Single() also checks that each chart holds exactly one series.
            Assert.Equal(2.5, app.GetCurrentOverSpeedChart().Value.Single().Points.First().Value);
            Assert.NotEmpty(app.GetTorqueOverSpeedChart().Value.Single().Points);
            Assert.NotEmpty(app.GetStarterCycleChart().Value.Single().Points);

            // NewSimulation resets the inputs: the voltage returns from "690" to "400".
            app.NewSimulation();

            Assert.Equal("400", container.ValueOf("DataTab.Supply.VoltageElement"));
        }

        /// <summary>
        /// With flag "false" the value goes to rated power, and with "true" to rated current. The
        /// other rating keeps the value it had before the call.
        /// </summary>
        [Theory]
        [InlineData("false", "DataTab.Motor.RatedPowerElement", "DataTab.Motor.RatedCurrentElement")]
        [InlineData("true", "DataTab.Motor.RatedCurrentElement", "DataTab.Motor.RatedPowerElement")]
        public void InputMotor_sends_only_the_rating_that_its_flag_names(string flag, string sent, string kept)
        {
            var container = new StsAppContainer();
            // The kept value is read before the call, so the test does not depend on what the
            // default is.
            var keptValue = container.ValueOf(kept);

            container.appInterface.InputMotor(new Motor(flag, "37", "4", "1"));

            Assert.Equal("37", container.ValueOf(sent));
            Assert.Equal(keptValue, container.ValueOf(kept));
        }

        [Fact]
        public void InputLoad_sends_only_the_fields_of_the_chosen_way()
        {
            var byType = new StsAppContainer();
            var byClass = new StsAppContainer();

            byType.appInterface.InputLoad(new LoadBuilder().BuildLoadBasedOnLoadType("LoadType_Mill", "80"));
            byClass.appInterface.InputLoad(new LoadBuilder().BuildLoadBasedOnLoadClass("LoadClass_30", "25"));

            // Building by type leaves the class fields at "LoadClass_10" and starting time "10".
            // Building by class leaves the load type at "LoadType_Pump", writes "25" as the
            // starting time and sets the class flag.
            Assert.Equal(("LoadType_Mill", "LoadClass_10", "10"), (byType.ValueOf("DataTab.Load.LoadTypeElement"), byType.ValueOf("DataTab.Load.LoadClassTypeElement"), byType.ValueOf("GraphTab.RealStartingTime")));
            Assert.Equal(("LoadType_Pump", "LoadClass_30", "25"), (byClass.ValueOf("DataTab.Load.LoadTypeElement"), byClass.ValueOf("DataTab.Load.LoadClassTypeElement"), byClass.ValueOf("GraphTab.RealStartingTime")));
            Assert.True(byClass.FlagOf("DataTab.Load.simulationBasedOnLoadClass"));
        }

        /// <summary>
        /// With limiting off, the relative starting current stays "4", even though the parameters
        /// carry "2.5".
        /// </summary>
        [Theory]
        [InlineData("false", "4")]
        [InlineData("true", "2.5")]
        public void InputApplicationParameteres_sends_the_current_limit_only_when_limiting(string startWithCurrentLimiting, string expectedLimit)
        {
            var container = new StsAppContainer();

            container.appInterface.InputApplicationParameteres(new ApplicationParameters(startWithCurrentLimiting, "40", "10", "2.5"));

            Assert.Equal(expectedLimit, container.ValueOf("GraphTab.RelStartingCurrent"));
            Assert.Equal(bool.Parse(startWithCurrentLimiting), container.FlagOf("GraphTab.IsCurrentLimiting"));
        }
    }
}
