/*
 * Starts the application and hands out front ends that share it. Either constructor boots a
 * BootLoader with a language and unit system ("en" and "SI" by default). It then keeps the
 * resulting engine adapter and wraps it in a single AppInterface. Each Get*Interface call builds a
 * new front end over that same adapter, so all of them read and change the same engine state.
 * GetText looks up localized strings by key and culture.
 */
using System.Globalization;
using System.Text;

using Siemens.Sirius.Sts.AppContainer.Middleware;
using Siemens.Sirius.Sts.AppContainer.CpdInterface;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications;
using Siemens.Sirius.Sts.AppContainer.WebInterface;
using Siemens.Sirius.Sts.AppContainer.ConsoleInterface;
using AppContainer.API;
using Siemens.Sirius.Sts.AppContainer.API.Model;

namespace AppContainer
{
    public class StsAppContainer
    {
        public string ContainerCultureName { get; private set; }
        public EngineAdapter engineAdapter;
        public AppInterface appInterface;

        public StsAppContainer()
        {
            BootLoader bootLoader = new BootLoader("en", "SI");
            StartApp(bootLoader);
        }

        public StsAppContainer(string language, string systemOfUnits)
        {
            BootLoader bootLoader = new BootLoader(language, systemOfUnits);
            StartApp(bootLoader);

            // Only this constructor records the culture name; after the parameterless one it stays
            // null.
            ContainerCultureName = language;
        }

        private void StartApp(BootLoader bootLoader)
        {
            engineAdapter = bootLoader.StartApplication();
            appInterface = new AppInterface(engineAdapter);
        }

        public ICpdInterface GetCpdInterface(INotificationControl notificationControl, SimulationState state)
        {
            return new CpdInterface(engineAdapter, notificationControl, state);
        }

        public IWebInterface GetWebInterface()
        {
            return new WebInterface(engineAdapter);
        }

        public IConsoleInterface GetConsoleInterface()
        {
            return new ConsoleInterface(engineAdapter, appInterface);
        }

        public string GetText(string key, CultureInfo cultureInfo)
        {
            return STS_3RW.Helpers.LocalizationHelper.GetString(key, cultureInfo);
        }
    }
}
