// Stand-in for the Task API server, which can't be had here: an in-memory ASP.NET Core minimal API with the routes
// and behaviour that the client library expects. Not the real service; everything is lost when it stops.
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.JsonPatch;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TaskApi;

public sealed class TaskApiStandIn
{
    private readonly WebApplication _app;
    private readonly Store _store = new();
    private readonly Dictionary<string, JObject> _assignmentConfigs = [];

    private TaskApiStandIn(WebApplication app) => _app = app;

    /// <summary>Builds the app; tests start it in-process with <c>--urls http://127.0.0.1:0</c>.</summary>
    public static WebApplication Build(params string[] args)
    {
        var standIn = new TaskApiStandIn(WebApplication.CreateBuilder(args).Build());
        standIn.MapLeads();
        standIn.MapFollowUps();
        standIn.MapQuotes();
        standIn.MapCalls();
        standIn.MapAssignmentConfig();
        standIn.MapJsonSchemas();
        standIn.MapReminders();
        standIn.Crud("lead-follow-up-outcomes", standIn.View, softDelete: true, keep: ["brandId", "isDeleted"]);
        standIn.Crud("lead-stages", standIn.View, softDelete: true, keep: ["isDeleted"]);
        standIn.Crud("status-change-reasons", standIn.View);
        return standIn._app;
    }

    private void MapLeads()
    {
        Crud("leads", LeadView, body => WithNotes("leads", body, "leadId"), list: r =>
        {
            var leads = LeadFilter(r).ToList();
            if (r.Flag("includeCount")) r.Answer["totalCount"] = leads.Count;
            return Store.Page(leads, r.Query, 0);
        }, keep: ["notes", "history"]);
        Map("PATCH", "leads/{id}", r =>
        {
            var lead = _store.Get("leads", r.Id());
            r.Body!.ToObject<JsonPatchDocument>()!.ApplyTo(lead);
            lead["modifiedDate"] = DateTime.UtcNow;
            return LeadView(lead, r);
        });
        Map("PUT", "leads/{id}/status", r =>
        {
            var lead = _store.Get("leads", r.Id());
            lead["statusId"] = r.Body!["statusId"];
            if (r.Body["stageId"] is { Type: JTokenType.Integer } stageId) lead["stageId"] = stageId;
            lead["stageChangeReasonId"] = r.Body["statusChangeReasonId"];
            lead["modifiedDate"] = DateTime.UtcNow;
            var entry = new JObject();
            if (r.Body.Value<long?>("statusChangeReasonId") is { } reasonId)
                entry["statusChangeReason"] = _store.Find("status-change-reasons", reasonId) ?? new JObject { ["id"] = reasonId };
            Record(lead, "leadId", entry);
            return LeadView(lead, r);
        });
        Map("POST", "leads/{id}/notes", r => AddNote(_store.Get("leads", r.Id()), (JObject)r.Body!));
        Map("POST", "leads/enquiries", r => new JArray(_store.All("leads")
            .Where(lead => Guid.TryParse((string?)lead["enquiryId"], out var enquiryId) && r.Body!.Any(id => (Guid)id == enquiryId))
            .Select(lead => new JObject { ["enquiryId"] = lead["enquiryId"], ["leadId"] = lead["id"] })));
        Map("GET", "leads/{leadId}/quotes", r => new JArray(Children("quotes", Lead(r)).Select(quote => View(quote, r))));
    }

    private void MapFollowUps()
    {
        Map("GET", "leads/{leadId}/follow-ups", r => new JArray(Children("follow-ups", Lead(r))));
        Map("POST", "leads/{leadId}/follow-ups", r => _store.Add("follow-ups", new JObject((JObject)r.Body!) { ["leadId"] = Lead(r)["id"] }));
        Map("GET", "leads/{leadId}/follow-ups/{id}", FollowUp);
        Map("PUT", "leads/{leadId}/follow-ups/{id}", r => _store.Replace("follow-ups", (long)FollowUp(r)["id"]!, (JObject)r.Body!, "leadId"));
        Map("DELETE", "leads/{leadId}/follow-ups/{id}", r =>
        {
            _store.Remove("follow-ups", (long)FollowUp(r)["id"]!);
            return null;
        });
        Map("POST", "leads/{leadId}/follow-ups/{id}/resolve", r =>
        {
            var followUp = FollowUp(r);
            followUp.Merge(r.Body);
            followUp["resolvedDate"] = DateTime.UtcNow;
            return followUp;
        });
    }

    private void MapQuotes()
    {
        Crud("quotes", View, list: r => Store.Page(SearchText(Store.Filter(_store.All("quotes"), r.Query, "searchText"), r), r.Query, 1, 50));
        Map("PATCH", "quotes/{id}", r =>
        {
            var quote = _store.Get("quotes", r.Id());
            quote.Merge(r.Body);
            quote["modifiedDate"] = DateTime.UtcNow;
            return View(quote, r);
        });
        Map("POST", "quotes/batch", r => new JArray(r.Body!.Cast<JObject>().Select(item => item.Value<long?>("id") switch
        {
            null => BatchResult(_store.Add("quotes", item)["id"], null),
            var id when _store.Find("quotes", id.Value) is null => BatchResult(id, $"There is no quote with the id {id}."),
            var id => BatchResult(_store.Replace("quotes", id.Value, item)["id"], null),
        })));
    }

    private void MapCalls() => Crud("calls", View, body => WithNotes("calls", body, "callId"),
        list: r => Store.Page(Store.Filter(_store.All("calls"), r.Query), r.Query, 0), keep: ["notes", "history"]);

    private void MapAssignmentConfig()
    {
        Map("GET", "config/assignment", AssignmentConfig);
        Map("PUT", "config/assignment", r =>
        {
            foreach (var (teamId, locations) in r.Body?["teamLocations"] as JObject ?? [])
                if (locations!.Any()) TeamLocations(r)[teamId] = locations;
                else TeamLocations(r).Remove(teamId);
            return AssignmentConfig(r);
        });
        Map("DELETE", "config/assignment", r =>
        {
            TeamLocations(r).RemoveAll();
            return null;
        });
        Map("POST", "config/assignment/teams/{teamId}/locations", r =>
        {
            var locations = TeamLocations(r, (string)r.Http.Request.RouteValues["teamId"]!);
            foreach (var location in r.Body!.Where(l => !locations.Any(x => JToken.DeepEquals(x, l))).ToList()) locations.Add(location);
            return AssignmentConfig(r);
        });
        Map("DELETE", "config/assignment/teams/{teamId}/locations", r =>
        {
            var locations = TeamLocations(r, (string)r.Http.Request.RouteValues["teamId"]!);
            foreach (var location in locations.Where(x => r.Body?.Any(l => JToken.DeepEquals(x, l)) != false).ToList()) location.Remove();
            if (!locations.Any()) locations.Parent!.Remove();
            return AssignmentConfig(r);
        });
    }

    private void MapJsonSchemas()
    {
        Map("GET", "json-schemas/{id}", r => _store.Get("json-schemas", r.Id()));
        Map("GET", "json-schemas", r =>
        {
            var schemas = Store.Filter(_store.All("json-schemas"), r.Query, "onlyLatest");
            if (r.Flag("onlyLatest")) schemas = schemas.GroupBy(SchemaKey).Select(g => g.MaxBy(schema => schema.Value<int>("version"))!);
            return new JArray(schemas);
        });
        Map("POST", "json-schemas", r =>
        {
            var schema = (JObject)r.Body!;
            schema["version"] = _store.All("json-schemas").Where(x => SchemaKey(x) == SchemaKey(schema)).Select(x => x.Value<int>("version")).DefaultIfEmpty().Max() + 1;
            return _store.Add("json-schemas", schema, "createdAt");
        });
    }

    private void MapReminders()
    {
        Crud("reminders", View, list: r => Store.Where(Store.Filter(_store.All("reminders"), r.Query, "active"), r.Query, "active",
            (reminder, active) => bool.Parse(active) != AnyField(reminder, _ => true, "dismissedDate")));
        Map("POST", "reminders/dismiss", r =>
        {
            var dismissed = r.Body!["reminderIds"]!.Select(id => _store.Get("reminders", (long)id)).ToList();
            dismissed.ForEach(reminder => reminder["dismissedDate"] = DateTime.UtcNow);
            var nextDueDate = r.Body["nextDueDate"];
            var added = nextDueDate is { Type: JTokenType.Date } ? dismissed.Select(reminder => _store.Add("reminders", new JObject(reminder)
            {
                ["dueDate"] = nextDueDate, ["dismissedDate"] = null, ["modifiedDate"] = null,
            })).ToList() : [];
            return new JArray(dismissed.Concat(added));
        });
    }

    /// <summary>GET and POST on <paramref name="route"/>, GET, PUT and DELETE on <c>route/{id}</c>, over the collection of that name.</summary>
    private void Crud(string route, Func<JObject, Request, JObject> view, Func<JObject, JObject>? add = null, Func<Request, IEnumerable<JObject>>? list = null, bool softDelete = false, string[]? keep = null)
    {
        Map("GET", route, r => new JArray((list?.Invoke(r) ?? Store.Filter(_store.All(route), r.Query)).Select(item => view(item, r))));
        Map("POST", route, r => view(add?.Invoke((JObject)r.Body!) ?? _store.Add(route, (JObject)r.Body!), r));
        Map("GET", route + "/{id}", r => view(_store.Get(route, r.Id()), r));
        Map("PUT", route + "/{id}", r =>
        {
            var body = (JObject)r.Body!;
            body.Remove("note"); // a lead's or call's note is only taken when it is created
            return view(_store.Replace(route, r.Id(), body, keep ?? []), r);
        });
        Map("DELETE", route + "/{id}", r =>
        {
            if (softDelete) _store.Get(route, r.Id())["isDeleted"] = true;
            else _store.Remove(route, r.Id());
            return null;
        });
    }

    /// <summary>Maps one route: the body is read as JSON, the answer is <c>{"data": …}</c>, an unknown id answers 404.</summary>
    private void Map(string verb, string pattern, Func<Request, JToken?> handle) => _app.MapMethods(pattern, [verb], async (HttpContext http) =>
    {
        var text = await new StreamReader(http.Request.Body).ReadToEndAsync();
        var request = new Request(http, text.Length == 0 ? null : JToken.Parse(text));
        lock (_store)
        {
            try
            {
                request.Answer["data"] = handle(request)?.DeepClone();
                return Results.Content(request.Answer.ToString(Formatting.None), "application/json");
            }
            catch (KeyNotFoundException e)
            {
                return Results.Text(e.Message, statusCode: StatusCodes.Status404NotFound);
            }
        }
    });

    /// <summary>A copy of the item with notes, history and feedback only where <c>includeX=true</c> asks for them, and its schema where <c>includeSchema=true</c>.</summary>
    private JObject View(JObject item, Request r)
    {
        var view = (JObject)item.DeepClone();
        foreach (var part in new[] { "Notes", "History", "Feedback" })
            if (!r.Flag("include" + part)) view.Remove(part.ToLowerInvariant());
        if (r.Flag("includeSchema") && item["schemaId"]?.Type == JTokenType.Integer && _store.Find("json-schemas", (long)item["schemaId"]!) is { } schema)
            view["schema"] = schema.DeepClone();
        return view;
    }

    private JObject LeadView(JObject lead, Request r)
    {
        var view = View(lead, r);
        if (r.Flag("includeFollowUps")) view["followUps"] = new JArray(Children("follow-ups", lead));
        if (r.Flag("includeQuotes")) view["quotes"] = new JArray(Children("quotes", lead).Select(quote => View(quote, r)));
        return view;
    }

    private IEnumerable<JObject> LeadFilter(Request r)
    {
        var withoutCampaign = r.Flag("includeWithoutCampaign");
        var leads = Store.Filter(_store.All("leads"), r.Query, "clientName", "clientKeyword", "destinations", "deal", "assignee",
            "hasAssignee", "hasAssignedStaffMember", "hasAssignedGroup", withoutCampaign ? "campaignId" : "");
        leads = Store.Where(leads, r.Query, "clientName", (lead, name) => AnyField(lead, field => Regex.IsMatch(field, "^" + Regex.Escape(name).Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase), "clientFirstName", "clientLastName"));
        leads = Store.Where(leads, r.Query, "clientKeyword", (lead, word) => AnyField(lead, field => field.Contains(word, StringComparison.OrdinalIgnoreCase), "clientFirstName", "clientLastName", "clientEmail", "clientPhoneNumber"));
        leads = Store.Where(leads, r.Query, "destinations", (lead, name) => lead["destinations"]?.Any(destination => (string?)destination["name"] == name) == true);
        leads = Store.Where(leads, r.Query, "deal", (lead, deal) => $"{lead["dealProvider"]}-{lead["dealId"]}" == deal);
        leads = Store.Where(leads, r.Query, "assignee", (lead, id) => AnyField(lead, field => field == id, "agentId", "staffMemberId", "groupId"));
        leads = Store.Where(leads, r.Query, "hasAssignee", (lead, has) => bool.Parse(has) == AnyField(lead, _ => true, "staffMemberId", "groupId"));
        leads = Store.Where(leads, r.Query, "hasAssignedStaffMember", (lead, has) => bool.Parse(has) == AnyField(lead, _ => true, "staffMemberId"));
        leads = Store.Where(leads, r.Query, "hasAssignedGroup", (lead, has) => bool.Parse(has) == AnyField(lead, _ => true, "groupId"));
        return withoutCampaign ? leads.Where(lead => !AnyField(lead, _ => true, "campaignId")) : leads;
    }

    private static bool AnyField(JObject item, Func<string, bool> match, params string[] fields)
        => fields.Any(field => item[field] is { Type: not JTokenType.Null } value && match(value.ToString()));

    private static IEnumerable<JObject> SearchText(IEnumerable<JObject> items, Request r) => Store.Where(items, r.Query, "searchText",
        (item, text) => item.Properties().Any(p => p.Value.Type == JTokenType.String && ((string)p.Value!).Contains(text, StringComparison.OrdinalIgnoreCase)));

    /// <summary>Stores a new lead or call: its create <c>note</c> becomes its first note, and a creation entry starts its history.</summary>
    private JObject WithNotes(string name, JObject body, string ownerField)
    {
        var note = body["note"] as JObject;
        body.Remove("note");
        var item = _store.Add(name, body);
        item["notes"] = new JArray();
        item["history"] = new JArray();
        if (note is not null) AddNote(item, note);
        Record(item, ownerField, new JObject { ["isCreation"] = true });
        return item;
    }

    private JObject AddNote(JObject owner, JObject note)
    {
        note["id"] = _store.NextId("notes");
        note["createdDate"] = DateTime.UtcNow;
        ((JArray)owner["notes"]!).Add(note);
        return note;
    }

    private void Record(JObject owner, string ownerField, JObject entry)
    {
        entry["id"] = _store.NextId("history");
        entry[ownerField] = owner["id"];
        entry["createdDate"] = DateTime.UtcNow;
        ((JArray)owner["history"]!).Add(entry);
    }

    private JObject AssignmentConfig(Request r)
    {
        var brand = r.Query["brandId"].ToString();
        return _assignmentConfigs.TryGetValue(brand, out var config) ? config : _assignmentConfigs[brand] = new JObject { ["teamLocations"] = new JObject() };
    }

    private JObject TeamLocations(Request r) => (JObject)AssignmentConfig(r)["teamLocations"]!;

    private JArray TeamLocations(Request r, string teamId) => (JArray)(TeamLocations(r)[teamId] ??= new JArray());

    private static string SchemaKey(JObject schema) => $"{schema["entityType"]}/{schema["brandId"]}";

    private JObject Lead(Request r) => _store.Get("leads", r.Id("leadId"));

    private IEnumerable<JObject> Children(string name, JObject lead) => _store.All(name).Where(item => item.Value<long?>("leadId") == lead.Value<long>("id"));

    private JObject FollowUp(Request r) => Children("follow-ups", Lead(r)).FirstOrDefault(followUp => followUp.Value<long>("id") == r.Id())
        ?? throw new KeyNotFoundException($"The lead {r.Id("leadId")} has no follow-up with the id {r.Id()}.");

    private static JObject BatchResult(JToken? id, string? error) => new() { ["id"] = id, ["success"] = error is null, ["error"] = error };

    private sealed record Request(HttpContext Http, JToken? Body)
    {
        public JObject Answer { get; } = [];

        public IQueryCollection Query => Http.Request.Query;

        public long Id(string name = "id") => long.Parse((string)Http.Request.RouteValues[name]!);

        public bool Flag(string name) => Query[name] == "true";
    }
}
