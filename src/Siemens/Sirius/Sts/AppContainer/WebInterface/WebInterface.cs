/*
 * Exposes the engine adapter to web callers as a thin pass-through: each method forwards to one
 * adapter member without adding state or checks.
 */
using AppContainer.API.InputObjects;
using Siemens.Sirius.Sts.AppContainer.Middleware;
using System.Collections.Generic;

namespace Siemens.Sirius.Sts.AppContainer.WebInterface
{
    public class WebInterface : IWebInterface
    {
        private readonly IEngineAdapter engineAdapter;

        public WebInterface(IEngineAdapter engineAdapter)
        {
            this.engineAdapter = engineAdapter;
        }

        public object GetAllInputElements()
        {
            return engineAdapter.Elements;
        }

        /// <summary>
        /// InvokeMany stops at the first failing action, and its bool result is not passed on to
        /// the caller.
        /// </summary>
        public void UpdateUserActivity(List<UserAction> userActivity)
        {
            engineAdapter.InvokeMany(userActivity);
        }

        public object InvokeFunction(UserAction userAction)
        {
            return engineAdapter.SearchAndInvokeFunction(userAction.Action, userAction.Value);
        }

        public bool InvokeAction(UserAction userAction)
        {
            return engineAdapter.SearchAndInvokeAction(userAction.Action, userAction.Value);
        }

        /// <summary>
        /// Disposing the adapter empties its registries, so later calls through this object find no
        /// functions or actions.
        /// </summary>
        public void CloseApplication()
        {
            engineAdapter.Dispose();
        }
    }
}
