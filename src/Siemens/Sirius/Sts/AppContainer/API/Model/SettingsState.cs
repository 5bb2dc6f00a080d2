/*
 * Mutable settings holding the unit system and language as plain strings.
 */
using Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces;

namespace Siemens.Sirius.Sts.AppContainer.API.Model
{
    public class SettingsState : ISettings
    {
        public string SystemOfUnits { get; set; }
        public string Language { get; set; }
    }
}
