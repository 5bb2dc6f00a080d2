/*
 * Wraps one StsEngine session behind a name-based call interface. The constructor reads the
 * engine's input elements and registers an update function for each writable element and a
 * decimal-digit function for each numeric element. It also registers a few engine-wide functions
 * and subscribes to every element's PropertyChanged. Callers run behaviour by name through Invoke
 * or the SearchAndInvoke methods. Element changes flow out as the EnginePropertyChanged event and
 * as entries appended to EngineUpdates.
 */
using AppContainer.API.OutputObjects;
using Siemens.Sirius.Sts.AppContainer.API.Model;
using Sts.Engine;
using STS_3RW.Helpers;
using STS_3RW.Presenter.Interface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Siemens.Sirius.Sts.AppContainer.Middleware
{
    public class EngineAdapter : IEngineAdapter, IDisposable
    {
        public event EventHandler<EntityChanged> EnginePropertyChanged;

        private StsEngine stsEngine;
        private readonly CultureInfo culture;
        public string Handle { get; set; }

        /// <summary>
        /// Both registries use Dictionary.Add, so registering a name twice throws
        /// ArgumentException, including a name already registered by the constructor.
        /// </summary>
        private readonly Dictionary<string, Action<string>> registeredActions;
        private readonly Dictionary<string, Func<string, object[]>> registeredFunctions;

        public IEnumerable<InputElementBase> Elements { get; }
        public List<EntityChanged> EngineUpdates { get; }

        public EngineAdapter(StsEngine engine)
        {
            // The GUID string is sent as the sender of EnginePropertyChanged, so listeners can
            // tell sessions apart.
            Handle = Guid.NewGuid().ToString();
            culture = DoubleExtensions.Culture;
            stsEngine = engine;
            Elements = engine.GetAllInputElements();
            EngineUpdates = new List<EntityChanged>();
            registeredActions = new Dictionary<string, Action<string>>();
            registeredFunctions = new Dictionary<string, Func<string, object[]>>();

            RegisterAndSubscribeAll();
        }

        public object GetStarterInfo(string starterId)
        {
            return stsEngine.GetBasicStarterInfo(starterId);
        }


        private void SubscribePropertyChanged(INotifyPropertyChanged element)
        {
            element.PropertyChanged +=
                (sender, args) =>
                {
                    // Property names are sent in camel case, so "Value" is reported as "value".
                    // EngineUpdates keeps every change until Dispose clears it.
                    EnginePropertyChanged?.Invoke(Handle, new EntityChanged(element as InputElementBase, ConvertToCamelCase(args.PropertyName)));
                    EngineUpdates.Add(new EntityChanged(element as InputElementBase, ConvertToCamelCase(args.PropertyName)));
                };
        }

        private void RegisterAndSubscribeAll()
        {
            foreach (InputElementBase element in Elements)
            {
                // A read-only element gets no Update entry. A non-numeric element becomes null
                // through the as cast and gets no decimal-digit entry.
                RegisterUpdateFunction(element);
                RegisterDecimalDigitCalculatorFunction(element as NumericInputElement);
                SubscribePropertyChanged(element);
            }

            RegisterFunction("NewSimulation", (s) =>
            {
                stsEngine.NewSimulationRequest();
                return new object();
            });

            RegisterFunction("GetAllInputElements", (s) =>
            {
                return Elements;
            });

            RegisterFunction("GetStarterInfo", (s) =>
            {
                return stsEngine.GetBasicStarterInfo(s);
            });

            RegisterUIReadyAction();
        }

        public void RegisterAction(string name, Action<string> action)
        {
            registeredActions.Add(name, action);
        }

        public void RegisterFunction(string name, Func<string, object> func)
        {
            // Single results are wrapped in a one-element array, so callers receive object[]; a
            // null result stays null, so Invoke and InvokeMany see the failure.
            RegisterFunctionArrayResult(name, (t) => func(t) is object result ? new object[] { result } : null);
        }

        public void RegisterUpdateFunction(InputElementBase element)
        {
            if (element.ReadOnly)
                return;

            // On success the updated element is returned. If UpdateValue throws, null is returned
            // and RegisterFunction keeps it as null, so Invoke reports false for that update.
            RegisterFunction($"Update.{element.Id}", (s) =>
            {
                try
                {
                    element.UpdateValue(s);
                    return element;
                }
                catch (Exception)
                {
                    return null;
                }
            });
        }

        public void RegisterFunctionArrayResult(string name, Func<string, object[]> func)
        {
            registeredFunctions.Add(name, func);
        }

        private void RegisterDecimalDigitCalculatorFunction(NumericInputElement element)
        {
            if (element == null)
                return;

            var name = $"CalculateAllowedNumberOfDecimalDigits.{element.Id}";
            RegisterFunction(name, (serialized) =>
            {
                // The input is parsed only when the element has a calculator delegate; otherwise
                // the fixed AllowedDecimalDigits is returned and the input is ignored.
                return element.CalculateAllowedDecimalDigits != null
                    ? element.CalculateAllowedDecimalDigits(ConvertToDouble(serialized))
                    : element.AllowedDecimalDigits;
            });
        }

        private void RegisterUIReadyAction()
        {
            RegisterFunction("UIReady", (s) =>
            {
                // GetCommandLineArgs puts the program path at index 0, so the result is true only
                // when at least one real argument was passed. Because the bool is wrapped in an
                // array, Invoke reports success for either value.
                var args = Environment.GetCommandLineArgs();
                return args.Length > 1;
            });
        }

        private double ConvertToDouble(string value)
        {
            // Parsing uses the shared DoubleExtensions culture with NumberStyles.Float; text that
            // does not parse becomes 0.0 instead of throwing.
            if (double.TryParse(value, NumberStyles.Float, culture, out double result))
                return result;

            return 0.0;
        }

        private string ConvertToCamelCase(string input)
        {

            // Expects a non-empty name, because an empty string makes Substring throw.
            return input.Substring(0, 1).ToLowerInvariant() + input.Substring(1, input.Length - 1);
        }

        public bool Invoke(string id, string data)
        {
            // Actions are tried first, so when a name exists in both registries the function is
            // never reached. An unknown name returns false.
            if (SearchAndInvokeAction(id, data))
                return true;

            if (SearchAndInvokeFunction(id, data) != null)
                return true;

            return false;
        }

        public bool InvokeMany(List<global::AppContainer.API.InputObjects.UserAction> userActivity)
        {
            // Stops at the first item that fails, and earlier items stay applied; an empty list
            // returns true.
            foreach (var item in userActivity)
            {
                if (!Invoke(item.Action, item.Value))
                    return false;
            }
            return true;
        }

        public bool SearchAndInvokeAction(string actionId, string data)
        {
            if (registeredActions.TryGetValue(actionId, out var action))
            {
                action(data);
                return true;
            }

            return false;
        }

        public object SearchAndInvokeFunction(string functionId, string data)
        {
            if (registeredFunctions.TryGetValue(functionId, out var function))
            {
                return function(data);
            }

            return null;
        }

        private void ClearAllCallbacks()
        {
            registeredActions.Clear();
            registeredFunctions.Clear();
        }

        public void Dispose()
        {
            System.Console.WriteLine($"{Handle}: Cleanup...");
            // After clearing, no name is registered, so Invoke returns false and
            // SearchAndInvokeFunction returns null for all later calls.
            ClearAllCallbacks();
            (Elements as List<InputElementBase>)?.Clear();
            EngineUpdates.Clear();
            stsEngine.Dispose();
        }
    }
}
