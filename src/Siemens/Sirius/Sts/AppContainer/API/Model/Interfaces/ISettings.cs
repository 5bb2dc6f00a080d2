/*
 * Unit system and language are free strings with no fixed set of values.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model.Interfaces
{
    public interface ISettings
    {
        string SystemOfUnits { get; set; }
        string Language { get; set; }
    }
}
