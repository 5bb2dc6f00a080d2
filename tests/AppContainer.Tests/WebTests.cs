/*
 * Tests drive the engine through the container's web interface, calling functions and actions by
 * name and reading element values back through TestSupport. The first test covers lookup by name,
 * the null results it expects, and NewSimulation resetting the voltage. The second replays a user
 * activity and then closes the application.
 */
using AppContainer.API.InputObjects;
using Sts.Engine;
using Xunit;

namespace AppContainer.Tests
{
    public class WebTests
    {
        /// <summary>
        /// Value defaults to an empty string for calls that take no argument.
        /// </summary>
        private static UserAction Call(string action, string value = "") => new UserAction { Action = action, Value = value };

        [Fact]
        public void Web_interface_calls_the_engine_by_name()
        {
            var container = new StsAppContainer();
            var web = container.GetWebInterface();
            var pinged = false;
            // The lambda sets a local flag, so a true result from InvokeAction("Ping") can be
            // checked against the registered handler actually running.
            container.engineAdapter.RegisterAction("Ping", value => pinged = true);

            var updated = (object[])web.InvokeFunction(Call("Update.DataTab.Supply.VoltageElement", "690"));
            var selectedId = container.ValueOf("SelectionTab.SelectedStarterId");
            var starter = (object[])web.InvokeFunction(Call("GetStarterInfo", selectedId));

            // Assert.Same checks reference identity, so the web interface must return the
            // adapter's own collection rather than a copy.
            Assert.Same(container.engineAdapter.Elements, web.GetAllInputElements());
            Assert.Equal("690", ((ListInputElement)updated.Single()).Value);
            Assert.Null(web.InvokeFunction(Call("Update.DataTab.Supply.VoltageElement", "230")));
            Assert.Null(web.InvokeFunction(Call("NoSuchFunction")));
            Assert.Null(web.InvokeFunction(Call("GetStarterInfo", "NoSuchStarter")));
            Assert.Equal(selectedId, ((SoftStarterElement)starter.Single()).IdElement.Value);
            Assert.Equal(new object[] { 0 }, web.InvokeFunction(Call("CalculateAllowedNumberOfDecimalDigits.DataTab.Motor.RatedCurrentElement", "250")));
            Assert.IsType<bool>(((object[])web.InvokeFunction(Call("UIReady"))).Single());
            Assert.True(web.InvokeAction(Call("Ping")));
            Assert.True(pinged);
            // The same Update name that succeeds through InvokeFunction above is expected to give
            // false through InvokeAction.
            Assert.False(web.InvokeAction(Call("Update.DataTab.Supply.VoltageElement", "500")));

            web.InvokeFunction(Call("NewSimulation"));

            Assert.Equal("400", container.ValueOf("DataTab.Supply.VoltageElement"));
        }

        [Fact]
        public void A_replayed_activity_stops_at_the_first_failing_action_and_closing_disposes_the_engine()
        {
            var container = new StsAppContainer();
            var adapter = container.engineAdapter;
            var web = container.GetWebInterface();

            web.UpdateUserActivity(new List<UserAction>
            {
                Call("Update.DataTab.Supply.VoltageElement", "500"),
                Call("Update.DataTab.Supply.FrequencyElement", "55"),
                Call("Update.DataTab.Motor.NumberOfPolesElement", "8"),
            });

            // Only the voltage is expected to change. Frequency 55 and poles 8 are expected to
            // leave the values at 50 and 4, which matches a replay that stops at the second
            // action.
            Assert.Equal(("500", "50", "4"), (container.ValueOf("DataTab.Supply.VoltageElement"), container.ValueOf("DataTab.Supply.FrequencyElement"),
                container.ValueOf("DataTab.Motor.NumberOfPolesElement")));

            web.CloseApplication();

            // After closing, the adapter is expected to throw ObjectDisposedException, the web
            // interface to return null, and no engine updates to remain.
            Assert.Throws<ObjectDisposedException>(() => adapter.GetStarterInfo("Starter1"));
            Assert.Null(web.InvokeFunction(Call("Update.DataTab.Supply.VoltageElement", "690")));
            Assert.Empty(adapter.EngineUpdates);
        }
    }
}
