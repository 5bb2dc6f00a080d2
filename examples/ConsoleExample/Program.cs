// Reads a console form as JSON from standard input, pushes it into the engine and prints the soft
// starters found, then the engine notifications raised meanwhile.
using System.Globalization;
using System.Text.Json;
using AppContainer;
using AppContainer.API;
using Sts.Engine;

var form = JsonSerializer.Deserialize<CalculateFormDto>(Console.In.ReadToEnd());

var container = new StsAppContainer();
var consoleInterface = container.GetConsoleInterface();
var notifications = new List<NotificationValue>();
container.engineAdapter.EnginePropertyChanged += (sender, update) =>
{
    if (update.inputElement is NotificationElement element) notifications.Add(element.Value);
};
consoleInterface.DoCalculation(form);

foreach (var starter in consoleInterface.DoMockSimulation())
{
    Console.WriteLine(string.Create(CultureInfo.InvariantCulture,
        $"{starter.ArticleNumber}  rated current {starter.RatedCurrent} A  thermal load {starter.ThermalLoadPercentage} %  real starting time {starter.RealStartingTime} s"));
}

foreach (var notification in notifications)
{
    Console.WriteLine($"{notification.Type} {notification.FieldId}: {notification.Text}");
}
