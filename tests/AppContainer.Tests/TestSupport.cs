/*
 * Test helpers read input elements out of a container's engine adapter by id and build a fixed
 * calculation form that varies only in its rated value. ValueOf and FlagOf both go through
 * Element, so each relies on the element existing with the expected type.
 * RecordingNotificationControl keeps the notifications it receives in call order.
 */
using AppContainer.API;
using Siemens.Sirius.Sts.AppContainer.CpdInterface.Notifications;
using Sts.Engine;

namespace AppContainer.Tests
{
    internal static class TestSupport
    {
        /// <summary>
        /// Elements is cast to List&lt;InputElementBase&gt;, which throws InvalidCastException for
        /// any other collection type. For an unknown id, Find returns null and the cast to T yields
        /// null, so ValueOf or FlagOf would then throw NullReferenceException.
        /// </summary>
        public static T Element<T>(this StsAppContainer container, string id) where T : InputElementBase
        {
            return (T)((List<InputElementBase>)container.engineAdapter.Elements).Find(element => element.Id == id);
        }

        public static string ValueOf(this StsAppContainer container, string id)
        {
            return container.Element<InputElement<string>>(id).Value;
        }

        public static bool FlagOf(this StsAppContainer container, string id)
        {
            return container.Element<BooleanInputElement>(id).Value;
        }

        /// <summary>
        /// Every other field is a fixed string, so Form("250") and Form("300") differ only in
        /// ratedValue.
        /// </summary>
        public static CalculateFormDto Form(string ratedValue)
        {
            return new CalculateFormDto
            {
                frequency = "60",
                operationalVoltage = "500",
                siteAltitude = "2000",
                maxAmbientTemperature = "45",
                autoSelectionViaRatedCurrent = "False",
                ratedValue = ratedValue,
                numberOfPoles = "6",
                usedServiceFactor = "1.15",
                simulationBasedOnLoadClass = "true",
                loadType = "LoadType_Fan",
                loadClass = "LoadClass_20",
                estimatedStartingTime = "12",
                isCurrentLimiting = "true",
                relativeStartingCurrentLimit = "3.5",
                startingVoltage = "40",
                rampUpTime = "8",
                overloadProtection = "true",
                numberOfStarts = "6",
                onPeriod = "40",
                userActivity = "[]",
            };
        }
    }

    internal class RecordingNotificationControl : INotificationControl
    {
        /// <summary>
        /// Entries are only appended, so the list grows for the whole test.
        /// </summary>
        public List<NotificationValue> Notifications { get; } = new List<NotificationValue>();

        public void CreateNotification(NotificationValue value)
        {
            Notifications.Add(value);
        }
    }
}
