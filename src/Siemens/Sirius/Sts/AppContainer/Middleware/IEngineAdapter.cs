/*
 * Engine bridge that registers named callbacks and invokes them by id; it is disposable.
 */
using AppContainer.API.InputObjects;
using Sts.Engine;
using System;
using System.Collections.Generic;

namespace Siemens.Sirius.Sts.AppContainer.Middleware
{
    public interface IEngineAdapter : IDisposable
    {
        IEnumerable<InputElementBase> Elements { get; }

        /// <summary>
        /// Three callback shapes: string to nothing, string to object, and string to object array.
        /// </summary>
        void RegisterAction(string name, Action<string> action);
        void RegisterFunction(string name, Func<string, object> func);
        void RegisterFunctionArrayResult(string name, Func<string, object[]> func);

        /// <summary>
        /// Takes a whole list of UserAction items and reports one bool for the batch.
        /// </summary>
        bool InvokeMany(List<UserAction> userActivity);
        bool Invoke(string actionId, string data);
        object SearchAndInvokeFunction(string functionId, string value);
        bool SearchAndInvokeAction(string actionId, string value);
    }
}
