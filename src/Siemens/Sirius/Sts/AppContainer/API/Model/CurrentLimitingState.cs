/*
 * Mutable starting-current limit held both as relative and absolute values, with no check that
 * they agree.
 */
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;

namespace Siemens.Sirius.Sts.AppContainer.API.Model
{
    public class CurrentLimitingState : ICurrentLimiting
    {
        public double RelativeStartingCurrentLimit { get; set; }
        public double AbsoluteStartingCurrentLimit { get; set; }
    }
}
