/*
 * Tests follow-ups and quotes. Follow-ups live under a lead and are addressed by lead id plus
 * follow-up id, while quotes are top-level records tied to a lead by LeadId. The follow-up test
 * first creates real leads through the leads client, because adding under an unknown lead fails.
 * The quote tests cover create, read, patch, full update, filtered and paged listing, delete, and
 * a batch upsert that reports a result per item.
 */
namespace Torvovex.TaskApi.Client.Tests;

public class FollowUpsAndQuotesTests(StandIn standIn) : IClassFixture<StandIn>
{
    private readonly ILeadFollowUpsClient _followUps = standIn.Client<ILeadFollowUpsClient>();
    private readonly IQuotesClient _quotes = standIn.Client<IQuotesClient>();

    /// <summary>
    /// Each call makes a new brand 1 lead named Kim and returns its id; the lead search below looks
    /// for that name.
    /// </summary>
    private async Task<long> AddLead() => (await standIn.Client<ILeadsClient>().AddLeadAsync(LeadsTests.NewLead(1, "Kim"))).Data.Id!.Value;

    [Fact]
    public async Task Follow_ups_are_added_listed_updated_resolved_and_deleted_under_their_lead()
    {
        // The awaits in the tuple run left to right, so leadId is the older of the two leads.
        var (leadId, otherLeadId) = (await AddLead(), await AddLead());
        var due = new DateTime(2027, 1, 2, 9, 30, 0, DateTimeKind.Utc);
        var id = (await _followUps.AddLeadFollowUpAsync(leadId, new LeadFollowUpCreateModel { StaffMemberId = 3, Description = "Call", DueDate = due })).Data.Id!.Value;
        // This follow-up sits under the other lead and must not show up in leadId's listing.
        await _followUps.AddLeadFollowUpAsync(otherLeadId, new LeadFollowUpCreateModel { StaffMemberId = 3 });

        var listed = Assert.Single((await _followUps.GetLeadFollowUpsAsync(leadId)).Data);
        Assert.Equal<(long?, long?, DateTime?)>((id, leadId, due), (listed.Id, listed.LeadId, listed.DueDate));
        // Both Kim leads match the search. First is leadId, the older one, and includeFollowUps
        // attaches its single follow-up.
        Assert.Equal(id, Assert.Single((await standIn.Client<ILeadsClient>().GetLeadsAsync(customerId: null, clientName: "Kim", includeFollowUps: true)).Data.First().FollowUps!).Id);

        var updated = (await _followUps.UpdateLeadFollowUpAsync(leadId, id, new LeadFollowUpUpdateModel { StaffMemberId = 4, Description = "Email" })).Data;
        Assert.Equal<(long?, string?, long?)>((4, "Email", leadId), (updated.StaffMemberId, updated.Description, updated.LeadId));

        var resolved = (await _followUps.ResolveLeadFollowUpAsync(leadId, id, new LeadFollowUpResolveModel { OutcomeId = 2, ResolutionComment = "Booked", ModifierStaffMemberId = 5 })).Data;
        // Resolving records the outcome, comment and modifier and keeps the Description set by the
        // update.
        Assert.Equal<(long?, string?, long?, string?)>((2, "Booked", 5, "Email"), (resolved.OutcomeId, resolved.ResolutionComment, resolved.ModifierStaffMemberId, resolved.Description));
        Assert.NotNull((await _followUps.GetLeadFollowUpAsync(leadId, id)).Data.ResolvedDate);

        // Asking for a follow-up under the wrong lead gives 404, so lookups are scoped to the
        // lead.
        Assert.Equal(404, (await Assert.ThrowsAsync<ApiException>(() => _followUps.GetLeadFollowUpAsync(otherLeadId, id))).StatusCode);
        Assert.Equal(404, (await Assert.ThrowsAsync<ApiException>(() => _followUps.AddLeadFollowUpAsync(999, new LeadFollowUpCreateModel()))).StatusCode);
        await _followUps.DeleteLeadFollowUpAsync(leadId, id);
        Assert.Empty((await _followUps.GetLeadFollowUpsAsync(leadId)).Data);
    }

    [Fact]
    public async Task Quotes_are_added_read_patched_listed_and_deleted()
    {
        var created = (await _quotes.AddQuoteAsync(new QuoteCreateModel
        {
            LeadId = 7, BrandId = 2, Title = "Crete", Status = "DRAFT", Feedback = "Nice",
            Price = new PriceCreateUpdateModel { Amount = 1200.50m, Currency = "EUR" }, PublishedDate = new DateTime(2026, 5, 1),
        })).Data;
        // Feedback is sent at creation but left out of the response until includeFeedback is
        // passed.
        Assert.Null(created.Feedback);
        var quote = (await _quotes.GetQuoteAsync(created.Id!.Value, includeFeedback: true)).Data;
        Assert.Equal<(string?, decimal?, string?)>(("Nice", 1200.50m, "EUR"), (quote.Feedback, quote.Price!.Amount, quote.Price.Currency));

        var patched = (await _quotes.PatchQuoteAsync(created.Id.Value, new QuotePatchModel { Status = "SENT" })).Data;
        Assert.Equal<(string?, string?, long?)>(("SENT", "Crete", 7), (patched.Status, patched.Title, patched.LeadId));
        var updated = (await _quotes.UpdateQuoteAsync(created.Id.Value, new QuoteUpdateModel { LeadId = 7, Title = "Rhodes" })).Data;
        // A full update replaces fields, so Status, omitted here, comes back null. The patch
        // above, by contrast, kept Title.
        Assert.Equal<(string?, string?)>(("Rhodes", null), (updated.Title, updated.Status));
        // Puts back brand, status and publish date so the filters below work on known values.
        await _quotes.UpdateQuoteAsync(created.Id.Value, new QuoteUpdateModel { LeadId = 7, BrandId = 2, Title = "Crete", Status = "SENT", PublishedDate = new DateTime(2026, 5, 1) });
        await _quotes.AddQuoteAsync(new QuoteCreateModel { LeadId = 8, BrandId = 2, Title = "Malta", Status = "SENT", PublishedDate = new DateTime(2026, 7, 1) });

        async Task<List<string?>> Titles(Func<IQuotesClient, Task<QuotesListGetModelResponseModel>> query) => (await query(_quotes)).Data.Select(q => q.Title).ToList();
        // Status matching ignores case: "sent" finds both quotes stored as "SENT".
        Assert.Equal(["Crete", "Malta"], await Titles(c => c.GetQuotesAsync(brandId: 2, status: "sent")));
        Assert.Equal(["Crete"], await Titles(c => c.GetQuotesAsync(leadId: 7)));
        // searchText matches inside titles, so "alt" finds Malta and not Crete.
        Assert.Equal(["Malta"], await Titles(c => c.GetQuotesAsync(brandId: 2, searchText: "alt")));
        // Crete's May publish date falls outside the June to August range.
        Assert.Equal(["Malta"], await Titles(c => c.GetQuotesAsync(publishedFrom: new DateTime(2026, 6, 1), publishedTo: new DateTime(2026, 8, 1))));
        // Quote pages count from one: with one quote per page, page 2 holds Malta, the second
        // brand 2 quote.
        Assert.Equal(["Malta"], await Titles(c => c.GetQuotesAsync(pageNumber: 2, pageSize: 1, brandId: 2)));
        for (var i = 0; i < 50; i++) await _quotes.AddQuoteAsync(new QuoteCreateModel { BrandId = 3 });
        // A page size of 60 returns all 50 brand 3 quotes in one page.
        Assert.Equal(50, (await Titles(c => c.GetQuotesAsync(pageSize: 60, brandId: 3))).Count);

        await _quotes.DeleteQuoteAsync(created.Id.Value);
        Assert.Equal(404, (await Assert.ThrowsAsync<ApiException>(() => _quotes.GetQuoteAsync(created.Id.Value))).StatusCode);
    }

    [Fact]
    public async Task Quote_batch_updates_known_ids_creates_new_ones_and_reports_unknown_ids()
    {
        var existing = (await _quotes.AddQuoteAsync(new QuoteCreateModel { LeadId = 9, Title = "Old" })).Data.Id;
        // Sends three items: a known id to update, an unknown id, and one without an id to create.
        var results = (await _quotes.UpsertQuotesBatchAsync(
        [
            new QuoteUpsertModel { Id = existing, LeadId = 9, Title = "New" },
            new QuoteUpsertModel { Id = 4242, Title = "Lost" },
            new QuoteUpsertModel { LeadId = 9, Title = "Added" },
        ])).Data.ToList();

        // Results follow request order. Only the unknown id fails, and its error names that id.
        Assert.Equal([true, false, true], results.Select(r => r.Success));
        Assert.Equal(existing, results[0].Id);
        Assert.Contains("4242", results[1].Error);
        Assert.Null(results[2].Error);
        // Lead 9 now lists the renamed quote and the created one; the failed item adds nothing.
        Assert.Equal(["New", "Added"], (await _quotes.GetQuotesAsync(leadId: 9)).Data.Select(q => q.Title));
    }
}
