// Reads a CreateBSA directive from the JSON file named on the command line, through the
// registered converters, and prints it written back.
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using Zaltetor.DTOs.Directives;
using Zaltetor.DTOs.JsonConverters;

var options = new ServiceCollection().AddDTOConverters().BuildServiceProvider()
    .GetRequiredService<JsonSerializerOptions>();
var directive = JsonSerializer.Deserialize<CreateBSA>(File.ReadAllText(args[0]), options);
Console.WriteLine(JsonSerializer.Serialize(directive, options));
