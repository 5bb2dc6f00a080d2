/*
 * Fills the ReportHandler slot of the engine dependencies that BootLoader builds; the class keeps
 * no state.
 */
using STS_3RW.View.ViewModel;
using STS_3RW.ViewAbstraction;
using System;

namespace Siemens.Sirius.Sts.AppContainer.ExternalDependencies
{
    class WinReportHandler : IReportHandler
    {
        public void HandleReportContent(string projectName, string reportContent, ReportModel model, Action errorAction)
        {
            throw new NotImplementedException();
        }
    }
}
