/*
 * Web-facing calls: a UserAction drives actions and functions, UpdateUserActivity takes batches,
 * GetAllInputElements returns an untyped object, and CloseApplication ends the application.
 */
using AppContainer.API.InputObjects;
using System.Collections.Generic;

namespace Siemens.Sirius.Sts.AppContainer.WebInterface
{
    public interface IWebInterface
    {
        void CloseApplication();

        object GetAllInputElements();

        bool InvokeAction(UserAction userAction);
        object InvokeFunction(UserAction userAction);

        void UpdateUserActivity(
            List<UserAction> userActivity);
    }
}
