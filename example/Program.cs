// Example: registers the Task API clients and makes a few calls against the server at the base URL given.
// dotnet run --project example -- http://127.0.0.1:5080/
using Microsoft.Extensions.DependencyInjection;
using Torvovex.TaskApi.Client;

// Uses the first command-line argument as the server address and falls back to the local default
// when none is given.
var baseUrl = args.FirstOrDefault() ?? "http://127.0.0.1:5080/";
// The using declaration disposes the provider, and the services it created, when the program ends;
// the options callback sets the API key before the clients are registered.
using var services = new ServiceCollection()
    .Configure<TaskApiClientConfig>(config => config.ApiKey = "example-api-key")
    .AddTaskApiClient(baseUrl)
    .BuildServiceProvider();
// GetRequiredService throws if no registration exists, so each resolve depends on AddTaskApiClient
// having registered that interface.
var leads = services.GetRequiredService<ILeadsClient>();
var followUps = services.GetRequiredService<ILeadFollowUpsClient>();
var quotes = services.GetRequiredService<IQuotesClient>();

// Each call's response is unwrapped to its Data payload; this lead also sends a note, the second
// does not.
var first = (await leads.AddLeadAsync(new LeadCreateModel
{
    BrandId = 1, TypeId = 1, SourceMediaId = 1, MarketingMediumId = 1,
    ClientFirstName = "Jane", ClientLastName = "Doe", Destination = "Lisbon",
    Note = new EntityNoteCreateModel { Note = "Wants a city break in spring." },
})).Data;
var second = (await leads.AddLeadAsync(new LeadCreateModel
{
    BrandId = 1, TypeId = 1, SourceMediaId = 1, MarketingMediumId = 1,
    ClientFirstName = "John", ClientLastName = "Smith", Destination = "Oslo",
})).Data;
Console.WriteLine($"Added lead {first.Id} ({first.ClientFirstName} {first.ClientLastName}) and lead {second.Id} ({second.ClientFirstName} {second.ClientLastName})");

// Id is nullable, so .Value throws InvalidOperationException if the created lead came back without
// one.
var followUp = (await followUps.AddLeadFollowUpAsync(first.Id!.Value, new LeadFollowUpCreateModel
{
    StaffMemberId = 7, Description = "Call back with prices", DueDate = DateTime.UtcNow.Date.AddDays(2),
})).Data;
Console.WriteLine($"Follow-up {followUp.Id} on lead {followUp.LeadId}: {followUp.Description}, due {followUp.DueDate:yyyy-MM-dd}");

var quote = (await quotes.AddQuoteAsync(new QuoteCreateModel
{
    LeadId = first.Id, BrandId = 1, Title = "Lisbon, 4 nights", Status = "SENT",
    Price = new PriceCreateUpdateModel { Amount = 899.50m, Currency = "EUR" },
})).Data;
Console.WriteLine($"Quote {quote.Id} on lead {quote.LeadId}: {quote.Title}, {quote.Price?.Amount} {quote.Price?.Currency}, {quote.Status}");

var found = await leads.GetLeadsAsync(clientName: "Ja*", includeNotes: true, includeFollowUps: true, includeCount: true);
Console.WriteLine($"Leads with a client named Ja*: {found.TotalCount}");
foreach (var lead in found.Data)
{
    Console.WriteLine($"  lead {lead.Id}: {lead.ClientFirstName} {lead.ClientLastName} to {lead.Destination}, created {lead.CreatedDate:u}");
    // The ?? [] guards print nothing when notes or follow-ups come back null.
    foreach (var note in lead.Notes ?? []) Console.WriteLine($"    note {note.Id}: {note.Note}");
    foreach (var item in lead.FollowUps ?? []) Console.WriteLine($"    follow-up {item.Id}: {item.Description}");
}
