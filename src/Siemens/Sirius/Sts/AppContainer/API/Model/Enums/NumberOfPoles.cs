/*
 * Each value equals its pole count; default(NumberOfPoles) is 0, which names no member.
 */
namespace Siemens.Sirius.Sts.AppContainer.API.Model.Enums
{
    public enum NumberOfPoles
    {
        Four = 4,
        Two = 2,
        Six = 6,
        Eight = 8,
        Ten = 10,
        Twelve = 12,
        Fourteen = 14
    }
}
