/*
 * Drives the calls and reminders clients taken from the class fixture through create, read,
 * update, list and delete, checking each response. xUnit builds one fixture per test class, so
 * both tests see the same data. The calls test works with brands 1 to 3 and the reminders test
 * with leads 4 and 5, which keeps their exact list assertions apart.
 */
namespace Torvovex.TaskApi.Client.Tests;

public class CallsAndRemindersTests(StandIn standIn) : IClassFixture<StandIn>
{
    private readonly ICallsClient _calls = standIn.Client<ICallsClient>();
    private readonly IRemindersClient _reminders = standIn.Client<IRemindersClient>();

    [Fact]
    public async Task Calls_are_added_with_a_note_read_updated_listed_and_deleted()
    {
        // The note is sent inside the create model, so it can be read back later without a
        // separate note call.
        var id = (await _calls.AddCallAsync(new CallCreateModel { BrandId = 1, StaffMemberId = 5, BookingId = 70, MarketingMediumId = 3, Note = new EntityNoteCreateModel { Note = "Asked for Crete" } })).Data.Id!.Value;
        var other = (await _calls.AddCallAsync(new CallCreateModel { BrandId = 2, StaffMemberId = 6 })).Data.Id;
        // A brand 3 call exists only so that the brand filters below have something to leave out.
        await _calls.AddCallAsync(new CallCreateModel { BrandId = 3 });

        // Notes come back null, not empty, unless includeNotes is asked for.
        Assert.Null((await _calls.GetCallAsync(id)).Data.Notes);
        var call = (await _calls.GetCallAsync(id, includeHistory: true, includeNotes: true)).Data;
        Assert.Equal("Asked for Crete", Assert.Single(call.Notes!).Note);
        Assert.Equal(id, Assert.Single(call.History!).CallId);

        // AgentId is left unset in the update and still reads null, and the update stamps
        // ModifiedDate.
        var updated = (await _calls.UpdateCallAsync(id, new CallUpdateModel { BrandId = 1, StaffMemberId = 9, BookingId = 70, MarketingMediumId = 3 })).Data;
        Assert.Equal<(long?, long?)>((9, null), (updated.StaffMemberId, updated.AgentId));
        Assert.NotNull(updated.ModifiedDate);

        // Returns the listed ids in response order, so each check compares order as well as
        // membership.
        async Task<List<long?>> Ids(Func<ICallsClient, Task<CallGetListModelResponseModel>> query) => (await query(_calls)).Data.Select(c => c.Id).ToList();
        Assert.Equal([id, other], await Ids(c => c.GetCallsAsync(brandId: [1, 2])));
        // Pages count from zero: with one call per page, page 0 holds id and page 1 holds other.
        Assert.Equal([other], await Ids(c => c.GetCallsAsync(pageNumber: 1, pageSize: 1, brandId: [1, 2])));
        // The staff filter matches any listed member, and only id has staff member 9 after the
        // update.
        Assert.Equal([id], await Ids(c => c.GetCallsAsync(staffMemberId: [9, 10], bookingIds: [70], marketingMediaId: 3)));
        Assert.Equal([id], await Ids(c => c.GetCallsAsync(brandId: [1], modifiedDateFrom: DateTime.UtcNow.AddMinutes(-1))));
        Assert.Equal("Asked for Crete", (await _calls.GetCallsAsync(brandId: [1], includeNotes: true)).Data.Single().Notes!.Single().Note);

        await _calls.DeleteCallAsync(id);
        // A deleted call is gone, so reading it throws ApiException with status 404.
        Assert.Equal(404, (await Assert.ThrowsAsync<ApiException>(() => _calls.GetCallAsync(id))).StatusCode);
    }

    [Fact]
    public async Task Reminders_are_listed_by_activity_and_dismissed_with_a_next_date()
    {
        var first = (await _reminders.AddReminderAsync(new ReminderCreateModel { LeadId = 4, Description = "Call", DueDate = new DateTime(2027, 1, 1) })).Data.Id!.Value;
        var second = (await _reminders.AddReminderAsync(new ReminderCreateModel { LeadId = 4, Description = "Mail" })).Data.Id!.Value;
        await _reminders.AddReminderAsync(new ReminderCreateModel { LeadId = 5 });
        var updated = (await _reminders.UpdateReminderAsync(second, new ReminderUpdateModel { LeadId = 4, Description = "Text", StaffMemberId = 2 })).Data;
        Assert.Equal<(string?, long?)>(("Text", 2), (updated.Description, (await _reminders.GetReminderAsync(second)).Data.StaffMemberId));

        var next = new DateTime(2027, 2, 1, 8, 0, 0, DateTimeKind.Utc);
        // Dismissing with NextDueDate returns two reminders: the dismissed one first, then a new
        // copy of it with the next due date and no dismissal date.
        var answer = (await _reminders.DismissRemindersAsync(new ReminderDismissModel { ReminderIds = [first], NextDueDate = next })).Data.ToList();
        Assert.Equal(2, answer.Count);
        Assert.Equal(first, answer[0].Id);
        Assert.NotNull(answer[0].DismissedDate);
        Assert.Equal<(string?, DateTime?, DateTime?)>(("Call", next, null), (answer[1].Description, answer[1].DueDate, answer[1].DismissedDate));

        // The active reminders for lead 4 are the untouched second one and the copy, while the
        // dismissed first one moves to the inactive list.
        Assert.Equal([second, answer[1].Id!.Value], (await _reminders.GetRemindersAsync(leadId: 4, active: true)).Data.Select(r => r.Id!.Value));
        Assert.Equal([first], (await _reminders.GetRemindersAsync(leadId: 4, active: false)).Data.Select(r => r.Id!.Value));
        // Without NextDueDate only the dismissed reminder is returned, and no copy is made.
        Assert.Single((await _reminders.DismissRemindersAsync(new ReminderDismissModel { ReminderIds = [second] })).Data);

        await _reminders.DeleteReminderAsync(second);
        // With active omitted, both dismissed and active reminders are listed, so deleting second
        // leaves first and the copy.
        Assert.Equal([first, answer[1].Id!.Value], (await _reminders.GetRemindersAsync(leadId: 4)).Data.Select(r => r.Id!.Value));
    }
}
