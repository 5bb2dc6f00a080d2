/*
 * Implicit values run 0 to 6, so SERVICEFACTOR_1125 casts to 3, not to 1125.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model.Enums
{
    public enum ServiceFactor
    {
        SERVICEFACTOR_1000,
        SERVICEFACTOR_1050,
        SERVICEFACTOR_1100,
        SERVICEFACTOR_1125,
        SERVICEFACTOR_1150,
        SERVICEFACTOR_1200,
        SERVICEFACTOR_1250
    }
}
