/*
 * Tests the leads client: a single lead's lifecycle with optional includes, status changes with
 * their reasons and history, list filtering and paging, lookup by enquiry id, and a lead's quotes.
 * NewLead builds a minimal create model here and is reused by the other test classes to make
 * leads. Each test uses its own brand ids, because xUnit shares one fixture across the class and
 * the list assertions expect exact id sets.
 */
namespace Torvovex.TaskApi.Client.Tests;

public class LeadsTests(StandIn standIn) : IClassFixture<StandIn>
{
    private readonly ILeadsClient _leads = standIn.Client<ILeadsClient>();

    /// <summary>
    /// Fills brand, type, source media, marketing medium and client names; the last name defaults
    /// to Doe.
    /// </summary>
    internal static LeadCreateModel NewLead(long brandId, string firstName, string lastName = "Doe") => new()
    {
        BrandId = brandId, TypeId = 1, SourceMediaId = 2, MarketingMediumId = 3, ClientFirstName = firstName, ClientLastName = lastName,
    };

    [Fact]
    public async Task Lead_is_added_read_with_includes_updated_patched_and_deleted()
    {
        var create = NewLead(1, "Jane");
        // The note rides on the create model and is stored with the lead.
        create.Note = new EntityNoteCreateModel { Note = "Wants sun", StaffMemberId = 4 };
        var id = (await _leads.AddLeadAsync(create)).Data.Id!.Value;

        var plain = (await _leads.GetLeadAsync(id)).Data;
        // Notes and History come back null, not empty, unless asked for.
        Assert.Null(plain.Notes);
        Assert.Null(plain.History);
        var full = (await _leads.GetLeadAsync(id, includeHistory: true, includeNotes: true)).Data;
        Assert.Equal("Wants sun", Assert.Single(full.Notes!).Note);
        // A fresh lead has one history entry, marked as the creation.
        Assert.True(Assert.Single(full.History!).IsCreation);

        var update = new LeadUpdateModel { BrandId = 1, TypeId = 1, SourceMediaId = 2, MarketingMediumId = 3, ClientFirstName = "Janet", Destination = "Oslo" };
        var updated = (await _leads.UpdateLeadAsync(id, update)).Data;
        // A full update replaces fields, so ClientLastName, omitted here, goes from Doe to null.
        Assert.Equal<(string?, string?, string?)>(("Janet", "Oslo", null), (updated.ClientFirstName, updated.Destination, updated.ClientLastName));
        Assert.NotNull(updated.ModifiedDate);
        // The note added at creation survives the update, since notes are not part of the update
        // model.
        Assert.Single((await _leads.GetLeadAsync(id, includeNotes: true)).Data.Notes!);

        // The JSON Patch operations replace the first name, add the adult count and remove the
        // destination, which then reads null.
        var patched = (await _leads.PatchLeadAsync(id,
        [
            new Operation { Op = "replace", Path = "/clientFirstName", Value = "Jo" },
            new Operation { Op = "add", Path = "/numberOfAdults", Value = 2 },
            new Operation { Op = "remove", Path = "/destination" },
        ])).Data;
        Assert.Equal<(string?, int?, string?)>(("Jo", 2, null), (patched.ClientFirstName, patched.NumberOfAdults, patched.Destination));

        await _leads.DeleteLeadAsync(id);
        var missing = await Assert.ThrowsAsync<ApiException>(() => _leads.GetLeadAsync(id));
        Assert.Equal(404, missing.StatusCode);
        // The 404 response body includes the missing lead's id.
        Assert.Contains(id.ToString(), missing.Response);
    }

    [Fact]
    public async Task Status_change_records_its_reason_and_notes_are_added()
    {
        var reason = (await standIn.Client<IStatusChangeReasonsClient>().AddStatusChangeReasonAsync(new StatusChangeReasonCreateModel { Name = "Too dear" })).Data;
        var id = (await _leads.AddLeadAsync(NewLead(2, "Ann"))).Data.Id!.Value;

        var lead = (await _leads.UpdateLeadStatusAsync(id, new LeadStatusUpdateModel { StatusId = 5, StageId = 6, StatusChangeReasonId = reason.Id })).Data;
        // The request's StatusChangeReasonId comes back on the lead as StageChangeReasonId.
        Assert.Equal<(long?, long?, long?)>((5, 6, reason.Id), (lead.StatusId, lead.StageId, lead.StageChangeReasonId));
        lead = (await _leads.UpdateLeadStatusAsync(id, new LeadStatusUpdateModel { StatusId = 8 })).Data;
        // Status updates are partial: StageId, omitted here, stays 6.
        Assert.Equal<(long?, long?)>((8, 6), (lead.StatusId, lead.StageId));

        var note = (await _leads.AddLeadNoteAsync(id, new EntityNoteCreateModel { Note = "Called" })).Data;
        lead = (await _leads.GetLeadAsync(id, includeHistory: true, includeNotes: true)).Data;
        Assert.Equal(note.Id, Assert.Single(lead.Notes!).Id);
        var history = lead.History!.ToList();
        // Expects three entries: the creation, the first status change with its reason, and the
        // second with none.
        Assert.Equal(3, history.Count);
        Assert.Equal("Too dear", history[1].StatusChangeReason.Name);
        Assert.Null(history[2].StatusChangeReason);
    }

    [Fact]
    public async Task Lead_list_filters_count_and_pages()
    {
        // Brand 3 is used only in this test. A brand 103 lead named Jane is also added so the
        // brand filter has a same-named lead to exclude.
        var brand = 3L;
        var jane = NewLead(brand, "Jane", "Smith");
        (jane.StaffMemberId, jane.CampaignId, jane.ClientEmail, jane.DealProvider, jane.DealId) = (11, 21, "jane@example.com", DealProvider.Partner, "SS-2023");
        jane.Destinations = [new LeadDestinationModel { Name = "Lisbon" }];
        var john = NewLead(brand, "John", "Jameson");
        (john.GroupId, john.CampaignId) = (12, 22);
        var mary = NewLead(brand, "Mary Ann", "Jones");
        var ids = new long?[3];
        // Leads are added one by one in order, so ids holds Jane, John and Mary at indexes 0, 1
        // and 2.
        foreach (var (lead, i) in new[] { jane, john, mary }.Select((lead, i) => (lead, i))) ids[i] = (await _leads.AddLeadAsync(lead)).Data.Id;
        await _leads.AddLeadAsync(NewLead(brand + 100, "Jane"));

        async Task<List<long?>> Find(Func<ILeadsClient, Task<LeadsListGetModelResponseModel>> query) => (await query(_leads)).Data.Select(l => l.Id).ToList();
        // The trailing wildcard matches the start of a first or last name. It finds Jane by her
        // first name and John by his last name Jameson, but not Mary Ann Jones.
        Assert.Equal(ids[..2], await Find(c => c.GetLeadsAsync(brandId: [brand], clientName: "Ja*")));
        // A leading wildcard matches the end of a name and ignores case, so only Jameson matches.
        Assert.Equal(ids[1..2], await Find(c => c.GetLeadsAsync(brandId: [brand], clientName: "*SON")));
        Assert.Equal(ids[2..], await Find(c => c.GetLeadsAsync(brandId: [brand], clientName: "Mary Ann")));
        // The keyword matches Jane's email regardless of case.
        Assert.Equal(ids[..1], await Find(c => c.GetLeadsAsync(brandId: [brand], clientKeyword: "EXAMPLE.com")));
        Assert.Equal(ids[..1], await Find(c => c.GetLeadsAsync(brandId: [brand], destinations: ["Porto", "Lisbon"])));
        // The deal filter joins provider and deal id with a hyphen: Partner and SS-2023 become
        // Partner-SS-2023.
        Assert.Equal(ids[..1], await Find(c => c.GetLeadsAsync(brandId: [brand], deal: ["Partner-SS-2023"])));
        Assert.Equal(ids[..2], await Find(c => c.GetLeadsAsync(brandId: [brand], campaignId: [21, 22])));
        // With includeWithoutCampaign, only Mary, who has no campaign, is returned; Jane, with
        // campaign 21, is not.
        Assert.Equal(ids[2..], await Find(c => c.GetLeadsAsync(brandId: [brand], campaignId: [21], includeWithoutCampaign: true)));
        // Jane has a staff member and John a group, so both count as assigned; Mary has neither.
        Assert.Equal(ids[..2], await Find(c => c.GetLeadsAsync(brandId: [brand], hasAssignee: true)));
        Assert.Equal(ids[1..], await Find(c => c.GetLeadsAsync(brandId: [brand], hasAssignedStaffMember: false)));
        Assert.Equal(ids[1..2], await Find(c => c.GetLeadsAsync(brandId: [brand], hasAssignedGroup: true)));
        // Assignee values match a staff member or group id: 11 is Jane's staff member and 12 is
        // John's group.
        Assert.Equal(ids[..2], await Find(c => c.GetLeadsAsync(brandId: [brand], assignee: ["11", "12"])));
        Assert.Equal(ids[..1], await Find(c => c.GetLeadsAsync(brandId: [brand], staffMemberId: [11], marketingMediaId: 3)));
        Assert.Empty(await Find(c => c.GetLeadsAsync(brandId: [brand], createDateFrom: DateTime.UtcNow.AddMinutes(1))));
        // A window a minute either side of now holds all three leads, in creation order.
        Assert.Equal(ids, await Find(c => c.GetLeadsAsync(brandId: [brand], createDateFrom: DateTime.UtcNow.AddMinutes(-1), createDateTo: DateTime.UtcNow.AddMinutes(1))));

        // Lead pages count from zero. Page 0 holds Jane and John, so page 1 of size 2 holds only
        // Mary, while TotalCount still counts all three matches.
        var page = await _leads.GetLeadsAsync(pageNumber: 1, pageSize: 2, brandId: [brand], includeCount: true);
        Assert.Equal(3, page.TotalCount);
        Assert.Equal(ids[2], Assert.Single(page.Data).Id);
        // TotalCount is null unless includeCount is passed.
        Assert.Null((await _leads.GetLeadsAsync(brandId: [brand])).TotalCount);
    }

    [Fact]
    public async Task Leads_are_found_by_enquiry_and_list_their_quotes()
    {
        var (first, second) = (Guid.NewGuid(), Guid.NewGuid());
        var withFirst = NewLead(4, "Ed");
        withFirst.EnquiryId = first.ToString();
        var leadId = (await _leads.AddLeadAsync(withFirst)).Data.Id;
        await _leads.AddLeadAsync(NewLead(4, "Al"));

        // Only the first GUID belongs to a lead, so the unknown one is left out and a single
        // mapping comes back.
        var map = Assert.Single((await _leads.ResolveLeadsByEnquiriesAsync([first, second])).Data);
        Assert.Equal((first, leadId!.Value), (map.EnquiryId, map.LeadId));

        var quotes = standIn.Client<IQuotesClient>();
        var quote = (await quotes.AddQuoteAsync(new QuoteCreateModel { LeadId = leadId, Title = "Rome", Feedback = "Too long" })).Data;
        // This quote belongs to a different lead and must not appear in this lead's quotes.
        await quotes.AddQuoteAsync(new QuoteCreateModel { LeadId = leadId + 1, Title = "Paris" });
        // Feedback appears only when includeFeedback is passed.
        Assert.Null(Assert.Single((await _leads.GetLeadQuotesAsync(leadId.Value)).Data).Feedback);
        Assert.Equal("Too long", Assert.Single((await _leads.GetLeadQuotesAsync(leadId.Value, includeFeedback: true)).Data).Feedback);
        Assert.Equal(quote.Id, Assert.Single((await _leads.GetLeadAsync(leadId.Value, includeQuotes: true)).Data.Quotes!).Id);
        // Asking for the quotes of an unknown lead gives 404.
        Assert.Equal(404, (await Assert.ThrowsAsync<ApiException>(() => _leads.GetLeadQuotesAsync(999))).StatusCode);
    }
}
