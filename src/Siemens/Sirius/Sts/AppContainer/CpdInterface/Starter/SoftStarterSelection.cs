/*
 * Exposes the soft starter selection page of the engine as CPD wrapper elements. On construction
 * it takes the adapter's element list, looks up each element by a fixed ID and wraps it. The
 * wrappers are created once and keep referring to the same engine elements afterwards. The starter
 * list is a CpdCollection tied to the collection element and the selected-ID element, with
 * GetSoftStartersList as the converter that turns engine rows into ISoftStarter entries.
 */
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications;
using Siemens.Sirius.Sts.AppContainer.Middleware;
using Sts.Engine;
using Sts.Engine.VirtualUI;
using System.Collections.Generic;
using System.Globalization;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.Starter
{
    public class SoftStarterSelection : ISoftStarterSelection
    {
        private readonly List<InputElementBase> stsElements;
        private readonly INotificationService notificationService;

        public CpdChartElement SelectedStartCycleChart { get; private set; }
        public CpdListInputElement ControlSupplyVoltage { get; private set; }
        public CpdListInputElement RatedOperationalVoltage { get; private set; }
        public CpdListInputElement TypeOfTerminals { get; private set; }
        public CpdTextInputElement FinalArticleNumber { get; private set; }
        public CpdNumericInputElement RealStartingTime { get; private set; }
        public CpdCollection<SoftStarterElement, ISoftStarter> SoftStarters { get; private set; }
        public CpdListInputElement FeederComponentsCoordinatonType1 { get; private set; }
        public CpdListInputElement FeederComponentsCoordinatonType2 { get; private set; }
        public CpdListInputElement Contactors { get; private set; }
        public CpdListInputElement Accessories { get; private set; }
        public CpdBooleanInputElement IsSelectedSoftStarterInsideDelta { get; private set; }
        public CpdBooleanInputElement IsContactorMandatory { get; private set; }

        public SoftStarterSelection(IEngineAdapter engineAdapter, INotificationService notificationService)
        {
            this.notificationService = notificationService;
            // The cast needs Elements to be a List<InputElementBase>; otherwise stsElements is
            // null and the first Find below throws a NullReferenceException.
            stsElements = engineAdapter.Elements as List<InputElementBase>;

            InstantiateSoftStarterSelectionElements();
        }

        private void InstantiateSoftStarterSelectionElements()
        {
            // Find returns null when no element has the ID, and as returns null when the type
            // differs. Either way the wrapper or collection receives null rather than construction
            // failing here.
            var softStartersElement = stsElements.Find(el => el.Id == "SelectionTab.SoftStarters") as CollectionElement<SoftStarterElement>;
            var selectedIdElement = stsElements.Find(el => el.Id == "SelectionTab.SelectedStarterId") as TextInputElement;

            SelectedStartCycleChart = new CpdChartElement(stsElements.Find(el => el.Id == "SelectionTab.SoftStartCycleChart") as ChartElement);

            SoftStarters = new CpdCollection<SoftStarterElement, ISoftStarter>(softStartersElement, selectedIdElement, GetSoftStartersList);
            ControlSupplyVoltage = new CpdListInputElement(stsElements.Find(el => el.Id == "SelectionTab.ControlSupplyVoltage") as ListInputElement);
            RatedOperationalVoltage = new CpdListInputElement(stsElements.Find(el => el.Id == "SelectionTab.RatedOperationalVoltage") as ListInputElement);
            TypeOfTerminals = new CpdListInputElement(stsElements.Find(el => el.Id == "SelectionTab.TypeOfTerminals") as ListInputElement);
            // Only these two wrappers receive the notification service; the list, chart and
            // boolean wrappers are built from the element alone. Real starting time is read from
            // the graph tab, not the selection tab.
            RealStartingTime = new CpdNumericInputElement(stsElements.Find(el => el.Id == "GraphTab.RealStartingTime") as NumericInputElement, notificationService);
            FinalArticleNumber = new CpdTextInputElement(stsElements.Find(el => el.Id == "SelectionTab.FinalArticleNumber") as TextInputElement, notificationService);

            FeederComponentsCoordinatonType1 = new CpdListInputElement(stsElements.Find(el => el.Id == "SelectionTab.FeederComponentsCoordinationType1.Details") as ListInputElement);
            FeederComponentsCoordinatonType2 = new CpdListInputElement(stsElements.Find(el => el.Id == "SelectionTab.FeederComponentsCoordinationType2.Details") as ListInputElement);
            Contactors = new CpdListInputElement(stsElements.Find(el => el.Id == "SelectionTab.ContactorsList.Details") as ListInputElement);
            Accessories = new CpdListInputElement(stsElements.Find(el => el.Id == "SelectionTab.ArticleNumbers.Detail") as ListInputElement);

            IsSelectedSoftStarterInsideDelta = new CpdBooleanInputElement(stsElements.Find(el => el.Id == "SelectionTab.IsSelectedSoftStarterInsideDelta") as BooleanInputElement);
            IsContactorMandatory = new CpdBooleanInputElement(stsElements.Find(el => el.Id == "SelectionTab.IsContactorMandatory") as BooleanInputElement);
        }

        /// <summary>
        /// Builds a new SoftStarter for each row currently in the collection's Value, so every call
        /// returns fresh wrapper objects rather than reusing earlier ones. Each detail element of a
        /// row is wrapped with the shared notification service.
        /// </summary>
        private IEnumerable<ISoftStarter> GetSoftStartersList(CollectionElement<SoftStarterElement> starterCollection)
        {
            var starters = new List<ISoftStarter>();
            foreach (var starter in starterCollection.Value)
            {
                // Description joins the first seven characters of the article number, the family
                // and the optional suffixes. For article number "ABCDEFGHIJ", family "F", an
                // additional fan and no inside delta, it is "ABCDEFGF_AdditionalFan". A flag whose
                // value is anything but true adds no suffix. An article number shorter than seven
                // characters makes Substring throw ArgumentOutOfRangeException, which ends the
                // whole list build.
                starters.Add(new SoftStarter()
                {
                    Id = new CpdReadonlyElement<string>(starter.IdElement, notificationService),
                    ArticleNumber = new CpdReadonlyElement<string>(starter.ArticleNumber, notificationService),
                    MaxNumStartsPerHour = new CpdReadonlyElement<int>(starter.MaxNumStartsPerHour, notificationService),
                    RatedCurrent = new CpdReadonlyElement<double>(starter.RatedCurrent, notificationService),
                    OverloadClass = new CpdReadonlyElement<string>(starter.OverloadClass, notificationService),
                    ThermalLoadPercentage = new CpdReadonlyElement<int>(starter.ThermalLoadPercentage, notificationService),
                    RealStartingTime = new CpdReadonlyElement<int>(starter.RealStartingTime, notificationService),
                    IsOverloadClassApplicable = new CpdReadonlyElement<bool>(starter.IsOverloadClassApplicable, notificationService),
                    Family = starter.Family.Value.ToString(CultureInfo.InvariantCulture),
                    Description = starter.ArticleNumber.Value.Substring(0, 7) + starter.Family.Value
                    + (starter.HasAdditionalFan.Value == true ? "_AdditionalFan" : string.Empty) + (starter.IsInsideDelta.Value == true ? "_InsideDelta" : string.Empty),

                });
            }
            // An empty collection yields an empty list.
            return starters;
        }
    }
}
