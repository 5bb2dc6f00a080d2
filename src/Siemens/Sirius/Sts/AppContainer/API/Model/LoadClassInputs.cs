/*
 * Mutable inputs for load-class mode: the class name, an estimated starting time and a relative
 * starting current limit as an enum.
 */
using Siemens.Sirius.Sts.AppContainer.API.Model.Enums;
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;

namespace Siemens.Sirius.Sts.AppContainer.API.Model
{
    public class LoadClassInputs : ILoadClassInputs
    {
        public string LoadClass { get; set; }
        public double EstimatedStartingTime { get; set; }
        public RelativeStartingCurrentLimit RelativeStartingCurrentLimit { get; set; }
    }
}
