/*
 * Typed wrappers over the Task API's HTTP endpoints, one class per resource group. Each method
 * only picks a verb and a relative path, passes a body for writes or null for reads, and hands
 * over its optional filters as (name, value) pairs. All of these go into a single call to the
 * inherited SendAsync, which does all the request work. The classes hold no state of their own:
 * the options and the HttpClient from each primary constructor go straight to TaskApiClientBase.
 * As a result, the methods can be called in any order and are independent of each other. Query
 * keys come from nameof, so the C# parameter names are the wire names.
 */
using Microsoft.Extensions.Options;

namespace Torvovex.TaskApi.Client;

/// <summary>
/// Declares no fields; its constructor arguments are passed unchanged to the base, so the base's
/// configuration and HttpClient serve every call in this class.
/// </summary>
public class CallsClient(IOptions<TaskApiClientConfig> config, HttpClient httpClient) : TaskApiClientBase(config, httpClient), ICallsClient
{
    /// <summary>
    /// The id is interpolated into the path, so id 42 gives calls/42. The three flags go as query
    /// pairs keyed includeHistory, includeNotes and includeSchema, because nameof yields the
    /// parameter name. Renaming a parameter therefore renames the key the server receives.
    /// </summary>
    public Task<CallGetModelResponseModel> GetCallAsync(long id, bool? includeHistory, bool? includeNotes, bool? includeSchema, CancellationToken cancellationToken)
        => SendAsync<CallGetModelResponseModel>(HttpMethod.Get, $"calls/{id}", null, cancellationToken, (nameof(includeHistory), includeHistory), (nameof(includeNotes), includeNotes), (nameof(includeSchema), includeSchema));

    /// <summary>
    /// Uses the same path as GetCallAsync but with PUT, the update model as body and no query
    /// pairs. The result is typed like the single-call GET.
    /// </summary>
    public Task<CallGetModelResponseModel> UpdateCallAsync(long id, CallUpdateModel? body, CancellationToken cancellationToken)
        => SendAsync<CallGetModelResponseModel>(HttpMethod.Put, $"calls/{id}", body, cancellationToken);

    /// <summary>
    /// Calls the SendAsync overload that takes no result type, body or query pairs, so the returned
    /// Task carries no data.
    /// </summary>
    public Task DeleteCallAsync(long id, CancellationToken cancellationToken)
        => SendAsync(HttpMethod.Delete, $"calls/{id}", cancellationToken);

    /// <summary>
    /// Every filter goes as a query pair in parameter order, paging included. Sequence filters such
    /// as brandId and staffMemberId are handed over as whole IEnumerable values, and their encoding
    /// is left to SendAsync. A parameter added to the signature but not to this pair list is never
    /// sent.
    /// </summary>
    public Task<CallGetListModelResponseModel> GetCallsAsync(int? pageNumber, int? pageSize, IEnumerable<long>? brandId, long? customerId, long? agentId, long? typeId, long? statusId, long? sourceMediaId, long? marketingMediaId, long? campaignId, bool? includeNotes, IEnumerable<long>? staffMemberId, IEnumerable<long>? assigneeStaffMemberId, IEnumerable<long>? bookingIds, IEnumerable<long>? groupIds, DateTime? modifiedDateFrom, DateTime? modifiedDateTo, DateTime? createDateFrom, DateTime? createDateTo, CancellationToken cancellationToken)
        => SendAsync<CallGetListModelResponseModel>(HttpMethod.Get, "calls", null, cancellationToken, (nameof(pageNumber), pageNumber), (nameof(pageSize), pageSize), (nameof(brandId), brandId), (nameof(customerId), customerId), (nameof(agentId), agentId), (nameof(typeId), typeId), (nameof(statusId), statusId), (nameof(sourceMediaId), sourceMediaId), (nameof(marketingMediaId), marketingMediaId), (nameof(campaignId), campaignId), (nameof(includeNotes), includeNotes), (nameof(staffMemberId), staffMemberId), (nameof(assigneeStaffMemberId), assigneeStaffMemberId), (nameof(bookingIds), bookingIds), (nameof(groupIds), groupIds), (nameof(modifiedDateFrom), modifiedDateFrom), (nameof(modifiedDateTo), modifiedDateTo), (nameof(createDateFrom), createDateFrom), (nameof(createDateTo), createDateTo));

    /// <summary>
    /// Sends a POST to the collection path with no id. The result has the same type that
    /// GetCallAsync returns.
    /// </summary>
    public Task<CallGetModelResponseModel> AddCallAsync(CallCreateModel? body, CancellationToken cancellationToken)
        => SendAsync<CallGetModelResponseModel>(HttpMethod.Post, "calls", body, cancellationToken);
}

/// <summary>
/// Every route sits under config/assignment. brandId is only ever a query pair, never part of the
/// path, so the path is the same whatever brandId holds.
/// </summary>
public class ConfigClient(IOptions<TaskApiClientConfig> config, HttpClient httpClient) : TaskApiClientBase(config, httpClient), IConfigClient
{
    public Task<AssignmentConfigModelResponseModel> GetAssignmentConfigAsync(long? brandId, CancellationToken cancellationToken)
        => SendAsync<AssignmentConfigModelResponseModel>(HttpMethod.Get, "config/assignment", null, cancellationToken, (nameof(brandId), brandId));

    /// <summary>
    /// Sends a PUT with the config model as body, and brandId beside it in the query rather than
    /// inside the model.
    /// </summary>
    public Task<AssignmentConfigModelResponseModel> UpdateAssignmentConfigAsync(long? brandId, AssignmentConfigModel? body, CancellationToken cancellationToken)
        => SendAsync<AssignmentConfigModelResponseModel>(HttpMethod.Put, "config/assignment", body, cancellationToken, (nameof(brandId), brandId));

    /// <summary>
    /// Uses the generic overload with object because that is the form called here with query pairs,
    /// which lets brandId be sent. The Task&lt;object&gt; it gives back is exposed only as Task, so
    /// nothing is read from it.
    /// </summary>
    public Task ClearAssignmentConfigAsync(long? brandId, CancellationToken cancellationToken)
        => SendAsync<object>(HttpMethod.Delete, "config/assignment", null, cancellationToken, (nameof(brandId), brandId));

    /// <summary>
    /// teamId is put in the path and the locations travel as the body, so several locations go in
    /// one request. For team 5 the path is config/assignment/teams/5/locations.
    /// </summary>
    public Task<AssignmentConfigModelResponseModel> AddTeamLocationsAsync(long teamId, long? brandId, IEnumerable<TeamLocationModel>? body, CancellationToken cancellationToken)
        => SendAsync<AssignmentConfigModelResponseModel>(HttpMethod.Post, $"config/assignment/teams/{teamId}/locations", body, cancellationToken, (nameof(brandId), brandId));

    /// <summary>
    /// Uses the same path as AddTeamLocationsAsync but with DELETE and a body. HTTP gives content
    /// in a DELETE request no generally defined meaning, so the locations to remove reach the
    /// server only if it reads that content.
    /// </summary>
    public Task<AssignmentConfigModelResponseModel> RemoveTeamLocationsAsync(long teamId, long? brandId, IEnumerable<TeamLocationModel>? body, CancellationToken cancellationToken)
        => SendAsync<AssignmentConfigModelResponseModel>(HttpMethod.Delete, $"config/assignment/teams/{teamId}/locations", body, cancellationToken, (nameof(brandId), brandId));
}

/// <summary>
/// Offers reads and a create under json-schemas, with no update or delete method. A schema is
/// changed only by posting it again through CreateNewSchemaVersionAsync.
/// </summary>
public class JsonSchemaClient(IOptions<TaskApiClientConfig> config, HttpClient httpClient) : TaskApiClientBase(config, httpClient), IJsonSchemaClient
{
    public Task<JsonSchemaGetModelResponseModel> GetSchemaAsync(long id, CancellationToken cancellationToken)
        => SendAsync<JsonSchemaGetModelResponseModel>(HttpMethod.Get, $"json-schemas/{id}", null, cancellationToken);

    /// <summary>
    /// entityType goes as a string pair, version as an int pair, and schemaIds as a sequence. With
    /// every argument null, the request is still made on the bare json-schemas path with
    /// null-valued pairs handed to SendAsync.
    /// </summary>
    public Task<JsonSchemaListGetModelResponseModel> GetSchemasAsync(string? entityType, long? brandId, int? version, bool? onlyLatest, IEnumerable<long>? schemaIds, CancellationToken cancellationToken)
        => SendAsync<JsonSchemaListGetModelResponseModel>(HttpMethod.Get, "json-schemas", null, cancellationToken, (nameof(entityType), entityType), (nameof(brandId), brandId), (nameof(version), version), (nameof(onlyLatest), onlyLatest), (nameof(schemaIds), schemaIds));

    /// <summary>
    /// Despite the name, this is an ordinary POST of the body to the collection path. No version
    /// number is sent apart from whatever the body model holds.
    /// </summary>
    public Task<JsonSchemaGetModelResponseModel> CreateNewSchemaVersionAsync(JsonSchemaManipulationModel? body, CancellationToken cancellationToken)
        => SendAsync<JsonSchemaGetModelResponseModel>(HttpMethod.Post, "json-schemas", body, cancellationToken);
}

/// <summary>
/// Routes are top-level under lead-follow-up-outcomes rather than nested under a lead, unlike
/// LeadFollowUpsClient.
/// </summary>
public class LeadFollowUpOutcomesClient(IOptions<TaskApiClientConfig> config, HttpClient httpClient) : TaskApiClientBase(config, httpClient), ILeadFollowUpOutcomesClient
{
    public Task<LeadFollowUpOutcomeGetModelResponseModel> GetFollowUpOutcomeAsync(long id, CancellationToken cancellationToken)
        => SendAsync<LeadFollowUpOutcomeGetModelResponseModel>(HttpMethod.Get, $"lead-follow-up-outcomes/{id}", null, cancellationToken);

    public Task<LeadFollowUpOutcomeGetModelResponseModel> UpdateFollowUpOutcomeAsync(long id, LeadFollowUpOutcomeUpdateModel? body, CancellationToken cancellationToken)
        => SendAsync<LeadFollowUpOutcomeGetModelResponseModel>(HttpMethod.Put, $"lead-follow-up-outcomes/{id}", body, cancellationToken);

    public Task DeleteFollowUpOutcomeAsync(long id, CancellationToken cancellationToken)
        => SendAsync(HttpMethod.Delete, $"lead-follow-up-outcomes/{id}", cancellationToken);

    /// <summary>
    /// brandId and includeDeleted are the only query pairs. The other methods of this class send
    /// none.
    /// </summary>
    public Task<LeadFollowUpOutcomeGetModelListResponseModel> GetFollowUpOutcomesAsync(long? brandId, bool? includeDeleted, CancellationToken cancellationToken)
        => SendAsync<LeadFollowUpOutcomeGetModelListResponseModel>(HttpMethod.Get, "lead-follow-up-outcomes", null, cancellationToken, (nameof(brandId), brandId), (nameof(includeDeleted), includeDeleted));

    public Task<LeadFollowUpOutcomeGetModelResponseModel> AddFollowUpOutcomeAsync(LeadFollowUpOutcomeCreateModel? body, CancellationToken cancellationToken)
        => SendAsync<LeadFollowUpOutcomeGetModelResponseModel>(HttpMethod.Post, "lead-follow-up-outcomes", body, cancellationToken);
}

/// <summary>
/// Every route is nested under leads/{leadId}, so each method needs the lead id. Single follow-ups
/// also need their own id: lead 7 and follow-up 3 give leads/7/follow-ups/3.
/// </summary>
public class LeadFollowUpsClient(IOptions<TaskApiClientConfig> config, HttpClient httpClient) : TaskApiClientBase(config, httpClient), ILeadFollowUpsClient
{
    /// <summary>
    /// Sends no query pairs, so the list is chosen by the lead id in the path alone.
    /// </summary>
    public Task<LeadFollowUpGetModelListResponseModel> GetLeadFollowUpsAsync(long leadId, CancellationToken cancellationToken)
        => SendAsync<LeadFollowUpGetModelListResponseModel>(HttpMethod.Get, $"leads/{leadId}/follow-ups", null, cancellationToken);

    public Task<LeadFollowUpGetModelResponseModel> AddLeadFollowUpAsync(long leadId, LeadFollowUpCreateModel? body, CancellationToken cancellationToken)
        => SendAsync<LeadFollowUpGetModelResponseModel>(HttpMethod.Post, $"leads/{leadId}/follow-ups", body, cancellationToken);

    /// <summary>
    /// Both ids are interpolated into the path.
    /// </summary>
    public Task<LeadFollowUpGetModelResponseModel> GetLeadFollowUpAsync(long leadId, long id, CancellationToken cancellationToken)
        => SendAsync<LeadFollowUpGetModelResponseModel>(HttpMethod.Get, $"leads/{leadId}/follow-ups/{id}", null, cancellationToken);

    public Task<LeadFollowUpGetModelResponseModel> UpdateLeadFollowUpAsync(long leadId, long id, LeadFollowUpUpdateModel? body, CancellationToken cancellationToken)
        => SendAsync<LeadFollowUpGetModelResponseModel>(HttpMethod.Put, $"leads/{leadId}/follow-ups/{id}", body, cancellationToken);

    /// <summary>
    /// Uses the data-less SendAsync overload, as do the other delete methods apart from
    /// ClearAssignmentConfigAsync.
    /// </summary>
    public Task DeleteLeadFollowUpAsync(long leadId, long id, CancellationToken cancellationToken)
        => SendAsync(HttpMethod.Delete, $"leads/{leadId}/follow-ups/{id}", cancellationToken);

    /// <summary>
    /// Resolving is a POST to a resolve sub-path of one follow-up, with its own model as body. It
    /// is a separate request from UpdateLeadFollowUpAsync's PUT.
    /// </summary>
    public Task<LeadFollowUpGetModelResponseModel> ResolveLeadFollowUpAsync(long leadId, long id, LeadFollowUpResolveModel? body, CancellationToken cancellationToken)
        => SendAsync<LeadFollowUpGetModelResponseModel>(HttpMethod.Post, $"leads/{leadId}/follow-ups/{id}/resolve", body, cancellationToken);
}

/// <summary>
/// Has the same route shape as the outcomes client. Its list filter differs, taking brandIds as a
/// sequence instead of a single brandId.
/// </summary>
public class LeadStagesClient(IOptions<TaskApiClientConfig> config, HttpClient httpClient) : TaskApiClientBase(config, httpClient), ILeadStagesClient
{
    public Task<LeadStageGetModelResponseModel> GetLeadStageAsync(long id, CancellationToken cancellationToken)
        => SendAsync<LeadStageGetModelResponseModel>(HttpMethod.Get, $"lead-stages/{id}", null, cancellationToken);

    public Task<LeadStageGetModelResponseModel> UpdateLeadStageAsync(long id, LeadStageUpdateModel? body, CancellationToken cancellationToken)
        => SendAsync<LeadStageGetModelResponseModel>(HttpMethod.Put, $"lead-stages/{id}", body, cancellationToken);

    public Task DeleteLeadStageAsync(long id, CancellationToken cancellationToken)
        => SendAsync(HttpMethod.Delete, $"lead-stages/{id}", cancellationToken);

    /// <summary>
    /// The pairs are keyed brandIds and includeDeleted. The plural key follows the parameter name.
    /// </summary>
    public Task<LeadStageGetModelListResponseModel> GetLeadStagesAsync(IEnumerable<long>? brandIds, bool? includeDeleted, CancellationToken cancellationToken)
        => SendAsync<LeadStageGetModelListResponseModel>(HttpMethod.Get, "lead-stages", null, cancellationToken, (nameof(brandIds), brandIds), (nameof(includeDeleted), includeDeleted));

    public Task<LeadStageGetModelResponseModel> AddLeadStageAsync(LeadStageCreateModel? body, CancellationToken cancellationToken)
        => SendAsync<LeadStageGetModelResponseModel>(HttpMethod.Post, "lead-stages", body, cancellationToken);
}

/// <summary>
/// Covers leads themselves plus the sub-paths for quotes, notes and status, and a POST lookup by
/// enquiry id.
/// </summary>
public class LeadsClient(IOptions<TaskApiClientConfig> config, HttpClient httpClient) : TaskApiClientBase(config, httpClient), ILeadsClient
{
    /// <summary>
    /// Has the same three flags as GetCallAsync plus includeQuotes, making four query pairs on
    /// leads/{id}.
    /// </summary>
    public Task<LeadGetModelResponseModel> GetLeadAsync(long id, bool? includeHistory, bool? includeNotes, bool? includeSchema, bool? includeQuotes, CancellationToken cancellationToken)
        => SendAsync<LeadGetModelResponseModel>(HttpMethod.Get, $"leads/{id}", null, cancellationToken, (nameof(includeHistory), includeHistory), (nameof(includeNotes), includeNotes), (nameof(includeSchema), includeSchema), (nameof(includeQuotes), includeQuotes));

    public Task<LeadGetModelResponseModel> UpdateLeadAsync(long id, LeadUpdateModel? body, CancellationToken cancellationToken)
        => SendAsync<LeadGetModelResponseModel>(HttpMethod.Put, $"leads/{id}", body, cancellationToken);

    /// <summary>
    /// Sends a list of Operation items with PATCH. QuotesClient.PatchQuoteAsync sends a single
    /// QuotePatchModel instead.
    /// </summary>
    public Task<LeadGetModelResponseModel> PatchLeadAsync(long id, IEnumerable<Operation>? body, CancellationToken cancellationToken)
        => SendAsync<LeadGetModelResponseModel>(HttpMethod.Patch, $"leads/{id}", body, cancellationToken);

    /// <summary>
    /// The delete carries no body or query pairs.
    /// </summary>
    public Task DeleteLeadAsync(long id, CancellationToken cancellationToken)
        => SendAsync(HttpMethod.Delete, $"leads/{id}", cancellationToken);

    /// <summary>
    /// Reaches a lead's quotes through a nested path, where QuotesClient.GetQuotesAsync takes
    /// leadId as a query pair instead.
    /// </summary>
    public Task<QuoteGetModelListResponseModel> GetLeadQuotesAsync(long leadId, bool? includeFeedback, CancellationToken cancellationToken)
        => SendAsync<QuoteGetModelListResponseModel>(HttpMethod.Get, $"leads/{leadId}/quotes", null, cancellationToken, (nameof(includeFeedback), includeFeedback));

    /// <summary>
    /// All 40 filter parameters are passed as pairs in signature order. Singular and plural forms
    /// go as separate keys: destination and destinations, bookingId and bookingIds, and dealId and
    /// deal. A filter added to the signature must also be added to this list, or it is silently
    /// never sent.
    /// </summary>
    public Task<LeadsListGetModelResponseModel> GetLeadsAsync(int? pageNumber, int? pageSize, IEnumerable<long>? brandId, IEnumerable<long>? customerId, long? agentId, long? typeId, IEnumerable<long>? statusId, IEnumerable<long>? stageIds, IEnumerable<long>? staffMemberId, long? sourceMediaId, long? marketingMediaId, IEnumerable<long>? campaignId, string? departure, string? destination, IEnumerable<string>? destinations, string? dealId, long? bookingId, string? clientName, string? clientKeyword, IEnumerable<long>? bookingIds, IEnumerable<long>? groupIds, DateTime? fromDateFrom, DateTime? fromDateTo, DateTime? toDateFrom, DateTime? toDateTo, DateTime? modifiedDateFrom, DateTime? modifiedDateTo, DateTime? createDateFrom, DateTime? createDateTo, bool? includeNotes, bool? includeHistory, bool? includeFollowUps, bool? includeStatistics, bool? includeCount, bool? includeWithoutCampaign, bool? hasAssignee, bool? hasAssignedStaffMember, bool? hasAssignedGroup, IEnumerable<string>? assignee, IEnumerable<string>? deal, CancellationToken cancellationToken)
        => SendAsync<LeadsListGetModelResponseModel>(HttpMethod.Get, "leads", null, cancellationToken, (nameof(pageNumber), pageNumber), (nameof(pageSize), pageSize), (nameof(brandId), brandId), (nameof(customerId), customerId), (nameof(agentId), agentId), (nameof(typeId), typeId), (nameof(statusId), statusId), (nameof(stageIds), stageIds), (nameof(staffMemberId), staffMemberId), (nameof(sourceMediaId), sourceMediaId), (nameof(marketingMediaId), marketingMediaId), (nameof(campaignId), campaignId), (nameof(departure), departure), (nameof(destination), destination), (nameof(destinations), destinations), (nameof(dealId), dealId), (nameof(bookingId), bookingId), (nameof(clientName), clientName), (nameof(clientKeyword), clientKeyword), (nameof(bookingIds), bookingIds), (nameof(groupIds), groupIds), (nameof(fromDateFrom), fromDateFrom), (nameof(fromDateTo), fromDateTo), (nameof(toDateFrom), toDateFrom), (nameof(toDateTo), toDateTo), (nameof(modifiedDateFrom), modifiedDateFrom), (nameof(modifiedDateTo), modifiedDateTo), (nameof(createDateFrom), createDateFrom), (nameof(createDateTo), createDateTo), (nameof(includeNotes), includeNotes), (nameof(includeHistory), includeHistory), (nameof(includeFollowUps), includeFollowUps), (nameof(includeStatistics), includeStatistics), (nameof(includeCount), includeCount), (nameof(includeWithoutCampaign), includeWithoutCampaign), (nameof(hasAssignee), hasAssignee), (nameof(hasAssignedStaffMember), hasAssignedStaffMember), (nameof(hasAssignedGroup), hasAssignedGroup), (nameof(assignee), assignee), (nameof(deal), deal));

    /// <summary>
    /// Sends a POST of the create model to the leads collection path.
    /// </summary>
    public Task<LeadGetModelResponseModel> AddLeadAsync(LeadCreateModel? body, CancellationToken cancellationToken)
        => SendAsync<LeadGetModelResponseModel>(HttpMethod.Post, "leads", body, cancellationToken);

    /// <summary>
    /// This lookup is a POST with the Guid list as body rather than a GET, so the ids do not go
    /// into the query string.
    /// </summary>
    public Task<EnquiryLeadMapListResponseModel> ResolveLeadsByEnquiriesAsync(IEnumerable<Guid>? body, CancellationToken cancellationToken)
        => SendAsync<EnquiryLeadMapListResponseModel>(HttpMethod.Post, "leads/enquiries", body, cancellationToken);

    /// <summary>
    /// Notes are added through a sub-path of one lead, leads/{id}/notes. The result is the note
    /// model, not the lead.
    /// </summary>
    public Task<NoteGetModelResponseModel> AddLeadNoteAsync(long id, EntityNoteCreateModel? body, CancellationToken cancellationToken)
        => SendAsync<NoteGetModelResponseModel>(HttpMethod.Post, $"leads/{id}/notes", body, cancellationToken);

    /// <summary>
    /// Status changes go with PUT to their own status sub-path and model, separate from the full
    /// update in UpdateLeadAsync. The result is the whole lead model.
    /// </summary>
    public Task<LeadGetModelResponseModel> UpdateLeadStatusAsync(long id, LeadStatusUpdateModel? body, CancellationToken cancellationToken)
        => SendAsync<LeadGetModelResponseModel>(HttpMethod.Put, $"leads/{id}/status", body, cancellationToken);
}

/// <summary>
/// Quotes have both PUT and PATCH on quotes/{id}, plus a batch path for several quotes in one
/// request.
/// </summary>
public class QuotesClient(IOptions<TaskApiClientConfig> config, HttpClient httpClient) : TaskApiClientBase(config, httpClient), IQuotesClient
{
    /// <summary>
    /// includeFeedback is the only query pair here.
    /// </summary>
    public Task<QuoteGetModelResponseModel> GetQuoteAsync(long id, bool? includeFeedback, CancellationToken cancellationToken)
        => SendAsync<QuoteGetModelResponseModel>(HttpMethod.Get, $"quotes/{id}", null, cancellationToken, (nameof(includeFeedback), includeFeedback));

    public Task<QuoteGetModelResponseModel> UpdateQuoteAsync(long id, QuoteUpdateModel? body, CancellationToken cancellationToken)
        => SendAsync<QuoteGetModelResponseModel>(HttpMethod.Put, $"quotes/{id}", body, cancellationToken);

    /// <summary>
    /// Uses the same path as UpdateQuoteAsync, differing in verb and body type.
    /// </summary>
    public Task<QuoteGetModelResponseModel> PatchQuoteAsync(long id, QuotePatchModel? body, CancellationToken cancellationToken)
        => SendAsync<QuoteGetModelResponseModel>(HttpMethod.Patch, $"quotes/{id}", body, cancellationToken);

    public Task DeleteQuoteAsync(long id, CancellationToken cancellationToken)
        => SendAsync(HttpMethod.Delete, $"quotes/{id}", cancellationToken);

    /// <summary>
    /// status goes as a string pair, where the lead and call lists pass numeric ids. searchText is
    /// likewise a plain string pair.
    /// </summary>
    public Task<QuotesListGetModelResponseModel> GetQuotesAsync(int? pageNumber, int? pageSize, long? leadId, long? brandId, string? status, string? searchText, DateTime? publishedFrom, DateTime? publishedTo, CancellationToken cancellationToken)
        => SendAsync<QuotesListGetModelResponseModel>(HttpMethod.Get, "quotes", null, cancellationToken, (nameof(pageNumber), pageNumber), (nameof(pageSize), pageSize), (nameof(leadId), leadId), (nameof(brandId), brandId), (nameof(status), status), (nameof(searchText), searchText), (nameof(publishedFrom), publishedFrom), (nameof(publishedTo), publishedTo));

    public Task<QuoteGetModelResponseModel> AddQuoteAsync(QuoteCreateModel? body, CancellationToken cancellationToken)
        => SendAsync<QuoteGetModelResponseModel>(HttpMethod.Post, "quotes", body, cancellationToken);

    /// <summary>
    /// Sends the whole sequence as one POST body. The response type is a list of per-item results
    /// rather than a single quote.
    /// </summary>
    public Task<QuoteBatchItemResultListResponseModel> UpsertQuotesBatchAsync(IEnumerable<QuoteUpsertModel>? body, CancellationToken cancellationToken)
        => SendAsync<QuoteBatchItemResultListResponseModel>(HttpMethod.Post, "quotes/batch", body, cancellationToken);
}

/// <summary>
/// Reminder routes are top-level under reminders, with a dismiss sub-path next to the usual single
/// and collection paths.
/// </summary>
public class RemindersClient(IOptions<TaskApiClientConfig> config, HttpClient httpClient) : TaskApiClientBase(config, httpClient), IRemindersClient
{
    public Task<ReminderGetModelResponseModel> GetReminderAsync(long id, CancellationToken cancellationToken)
        => SendAsync<ReminderGetModelResponseModel>(HttpMethod.Get, $"reminders/{id}", null, cancellationToken);

    public Task<ReminderGetModelResponseModel> UpdateReminderAsync(long id, ReminderUpdateModel? body, CancellationToken cancellationToken)
        => SendAsync<ReminderGetModelResponseModel>(HttpMethod.Put, $"reminders/{id}", body, cancellationToken);

    public Task DeleteReminderAsync(long id, CancellationToken cancellationToken)
        => SendAsync(HttpMethod.Delete, $"reminders/{id}", cancellationToken);

    /// <summary>
    /// taskId, leadId, callId, followUpId, staffMemberId and active are separate optional pairs, so
    /// any combination may be passed at once.
    /// </summary>
    public Task<ReminderGetModelListResponseModel> GetRemindersAsync(long? taskId, long? leadId, long? callId, long? followUpId, long? staffMemberId, bool? active, CancellationToken cancellationToken)
        => SendAsync<ReminderGetModelListResponseModel>(HttpMethod.Get, "reminders", null, cancellationToken, (nameof(taskId), taskId), (nameof(leadId), leadId), (nameof(callId), callId), (nameof(followUpId), followUpId), (nameof(staffMemberId), staffMemberId), (nameof(active), active));

    public Task<ReminderGetModelResponseModel> AddReminderAsync(ReminderCreateModel? body, CancellationToken cancellationToken)
        => SendAsync<ReminderGetModelResponseModel>(HttpMethod.Post, "reminders", body, cancellationToken);

    /// <summary>
    /// Dismissal is one POST of a model to reminders/dismiss. It answers with a list model rather
    /// than a single reminder.
    /// </summary>
    public Task<ReminderGetModelListResponseModel> DismissRemindersAsync(ReminderDismissModel? body, CancellationToken cancellationToken)
        => SendAsync<ReminderGetModelListResponseModel>(HttpMethod.Post, "reminders/dismiss", body, cancellationToken);
}

/// <summary>
/// Has get, list, add and delete but no update method, and its list sends no query pairs at all.
/// </summary>
public class StatusChangeReasonsClient(IOptions<TaskApiClientConfig> config, HttpClient httpClient) : TaskApiClientBase(config, httpClient), IStatusChangeReasonsClient
{
    public Task<StatusChangeReasonGetModelResponseModel> GetStatusChangeReasonAsync(long id, CancellationToken cancellationToken)
        => SendAsync<StatusChangeReasonGetModelResponseModel>(HttpMethod.Get, $"status-change-reasons/{id}", null, cancellationToken);

    public Task DeleteStatusChangeReasonAsync(long id, CancellationToken cancellationToken)
        => SendAsync(HttpMethod.Delete, $"status-change-reasons/{id}", cancellationToken);

    /// <summary>
    /// Only the path and the cancellation token are passed, with no filters or paging.
    /// </summary>
    public Task<StatusChangeReasonGetModelListResponseModel> GetStatusChangeReasonsAsync(CancellationToken cancellationToken)
        => SendAsync<StatusChangeReasonGetModelListResponseModel>(HttpMethod.Get, "status-change-reasons", null, cancellationToken);

    public Task<StatusChangeReasonGetModelResponseModel> AddStatusChangeReasonAsync(StatusChangeReasonCreateModel? body, CancellationToken cancellationToken)
        => SendAsync<StatusChangeReasonGetModelResponseModel>(HttpMethod.Post, "status-change-reasons", body, cancellationToken);
}
