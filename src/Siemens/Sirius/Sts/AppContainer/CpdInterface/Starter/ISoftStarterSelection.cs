/*
 * Soft starter selection step: the candidate collection, the chosen start-cycle chart, voltage and
 * terminal lists, the final article number, feeder coordination, contactor and accessory lists,
 * and inside-delta and contactor-mandatory flags.
 */
using Siemens.Sirius.Sts.AppContainer.CpdInterface.CpdAdapter;
using Sts.Engine;

namespace Siemens.Sirius.Sts.AppContainer.CpdInterface.Starter
{
    public interface ISoftStarterSelection
    {
        /// <summary>
        /// Pairs the engine SoftStarterElement type with the ISoftStarter view; the property is
        /// get-only.
        /// </summary>
        CpdCollection<SoftStarterElement, ISoftStarter> SoftStarters { get; }
        CpdChartElement SelectedStartCycleChart { get; }
        CpdListInputElement ControlSupplyVoltage { get; }
        CpdListInputElement RatedOperationalVoltage { get; }
        CpdListInputElement TypeOfTerminals { get; }
        CpdTextInputElement FinalArticleNumber { get; }
        CpdNumericInputElement RealStartingTime { get; }
        CpdListInputElement FeederComponentsCoordinatonType1 { get; }
        CpdListInputElement FeederComponentsCoordinatonType2 { get; }
        CpdListInputElement Contactors { get; }
        CpdListInputElement Accessories { get; }
        CpdBooleanInputElement IsSelectedSoftStarterInsideDelta { get; }
        CpdBooleanInputElement IsContactorMandatory { get; }
    }
}
