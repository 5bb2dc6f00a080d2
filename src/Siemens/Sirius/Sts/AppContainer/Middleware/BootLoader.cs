/*
 * Prepares the engine's external dependencies once, from the given language and metric system, and
 * starts engine sessions from them. Each StartApplication call builds a new StsEngine around that
 * same dependency object and wraps it in a new EngineAdapter. Sessions from one BootLoader
 * therefore share one setting storage and one set of service instances.
 */
using Siemens.Sirius.Sts.AppContainer.ExternalDependencies;
using Sts.Engine;
using STS_3RW.Model.Application;

namespace Siemens.Sirius.Sts.AppContainer.Middleware
{
    public class BootLoader
    {
        private StsEngineDependencies engineDependencies;

        public BootLoader(string language = "en", string metricSystem = "SI")
        {
            engineDependencies = ExternalDependenciesBuilder(language, metricSystem);
        }

        public EngineAdapter StartApplication()
        {
            return new EngineAdapter(new StsEngine(engineDependencies, true));
        }

        private StsEngineDependencies ExternalDependenciesBuilder(string language, string metricSystem)
        {
            // Language and metric system are stored only in the setting storage, as the UILanguage
            // and MetricSystem keys.
            return new StsEngineDependencies()
            {
                ApplicationPlatform = StsApplicationPlatform.Console,
                ApplicationVersion = "5.0",
                SettingStorage = new WinApplicationSettingStorage(language, metricSystem),
                OrderService = new OrderSoftStarterService(),
                ReportHandler = new WinReportHandler(),
                HelpService = new ShowHelpService(),
                TemplateReadingService = new TemplateReadingService(),
                FileDialogService = new FileDialogService(),
            };
        }
    }
}
