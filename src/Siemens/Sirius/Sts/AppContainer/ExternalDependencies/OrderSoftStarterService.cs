/*
 * Opens an order link by passing the given URL unchanged to Process.Start.
 */
using STS_3RW.Presenter.Interface;
using System.Diagnostics;

namespace Siemens.Sirius.Sts.AppContainer.ExternalDependencies
{
    class OrderSoftStarterService : IOrderSoftStarterService
    {
        public void Order(string url)
        {
            Process.Start(url);
        }
    }
}
