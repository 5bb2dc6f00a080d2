/*
 * Fills the HelpService slot of the engine dependencies built by BootLoader; the class keeps no
 * state of its own.
 */
using STS_3RW.View.ViewModel;
using STS_3RW.ViewAbstraction;
using System;

namespace Siemens.Sirius.Sts.AppContainer.ExternalDependencies
{
    class ShowHelpService : IShowHelpService
    {
        public void OpenHelpFileWindow(string activeLanguage, string topic, Action action)
        {
            throw new NotImplementedException();
        }
    }
}
