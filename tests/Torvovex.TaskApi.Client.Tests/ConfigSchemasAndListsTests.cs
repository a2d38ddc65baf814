/*
 * Covers per-brand configuration and lookup lists: team location assignments, versioned JSON
 * schemas linked to leads, follow-up outcomes, lead stages and status change reasons. Each test
 * takes the clients it needs from the shared class fixture and checks responses against values it
 * set itself. The checks pin down server rules: assignment updates merge per team, version numbers
 * count per entity type, and outcomes and stages are soft deleted, staying hidden from lists
 * unless includeDeleted is passed.
 */
namespace Torvovex.TaskApi.Client.Tests;

public class ConfigSchemasAndListsTests(StandIn standIn) : IClassFixture<StandIn>
{
    private static TeamLocationModel Location(string name, long? type = null) => new() { Name = name, Type = type };

    /// <summary>
    /// Reduces a config to team id and location names and drops Type, so the dictionary comparisons
    /// below check only the names per team.
    /// </summary>
    private static Dictionary<long, List<string>> Names(AssignmentConfigModelResponseModel config)
        => config.Data.TeamLocations!.ToDictionary(team => team.Key, team => team.Value.Select(l => l.Name).ToList());

    [Fact]
    public async Task Assignment_config_is_kept_per_brand_updated_by_team_and_cleared()
    {
        var config = standIn.Client<IConfigClient>();
        await config.UpdateAssignmentConfigAsync(1, new AssignmentConfigModel { TeamLocations = new Dictionary<long, ICollection<TeamLocationModel>> { [10] = [Location("Spain", 1)], [20] = [Location("Italy")] } });
        await config.UpdateAssignmentConfigAsync(2, new AssignmentConfigModel { TeamLocations = new Dictionary<long, ICollection<TeamLocationModel>> { [10] = [Location("Peru")] } });

        // Updates merge by team. The empty list for team 10 removes it, team 30 is added, and team
        // 20 stays because it is absent from the request, giving {20: Italy, 30: Chile}.
        var updated = await config.UpdateAssignmentConfigAsync(1, new AssignmentConfigModel { TeamLocations = new Dictionary<long, ICollection<TeamLocationModel>> { [10] = [], [30] = [Location("Chile")] } });
        Assert.Equal(new Dictionary<long, List<string>> { [20] = ["Italy"], [30] = ["Chile"] }, Names(updated));
        Assert.Equal(new Dictionary<long, List<string>> { [10] = ["Peru"] }, Names(await config.GetAssignmentConfigAsync(2)));
        // Asking without a brand returns no teams, even though brands 1 and 2 have config.
        Assert.Empty(Names(await config.GetAssignmentConfigAsync()));

        // Team 20 under brand 1 already has Italy, and adding it again does not duplicate it. The
        // list becomes Italy then Malta, and Malta keeps Type 2.
        var added = await config.AddTeamLocationsAsync(20, 1, [Location("Italy"), Location("Malta", 2)]);
        Assert.Equal(["Italy", "Malta"], Names(added)[20]);
        Assert.Equal(2, added.Data.TeamLocations![20].Last().Type);
        Assert.Equal(["Malta"], Names(await config.RemoveTeamLocationsAsync(20, 1, [Location("Italy")]))[20]);
        // Without a location list the whole team entry is removed, not just its locations.
        Assert.False(Names(await config.RemoveTeamLocationsAsync(30, 1)).ContainsKey(30));

        await config.ClearAssignmentConfigAsync(1);
        Assert.Empty(Names(await config.GetAssignmentConfigAsync(1)));
        // Clearing brand 1 leaves brand 2's single team in place.
        Assert.Single(Names(await config.GetAssignmentConfigAsync(2)));
    }

    [Fact]
    public async Task Json_schemas_get_versions_per_entity_type_and_brand()
    {
        var schemas = standIn.Client<IJsonSchemaClient>();
        // All schemas here share brand 1 and an empty UI schema, so only the entity type and the
        // JSON vary.
        JsonSchemaManipulationModel Schema(string entityType, string json) => new() { EntityType = entityType, BrandId = 1, JsonSchema = json, UiSchema = "{}" };
        var first = (await schemas.CreateNewSchemaVersionAsync(Schema("lead", "{\"a\":1}"))).Data;
        var second = (await schemas.CreateNewSchemaVersionAsync(Schema("lead", "{\"a\":2}"))).Data;
        var call = (await schemas.CreateNewSchemaVersionAsync(Schema("call", "{}"))).Data;

        // Versions count per entity type: the two lead schemas get 1 and 2, while the first call
        // schema starts again at 1.
        Assert.Equal([1, 2, 1], new[] { first, second, call }.Select(s => s.Version));
        Assert.Equal("{\"a\":2}", (await schemas.GetSchemaAsync(second.Id)).Data.JsonSchema);
        // onlyLatest keeps the newest version of each entity type, so lead schema version 1 drops
        // out.
        Assert.Equal([second.Id, call.Id], (await schemas.GetSchemasAsync(brandId: 1, onlyLatest: true)).Data.Select(s => s.Id));
        Assert.Equal([first.Id], (await schemas.GetSchemasAsync(entityType: "lead", version: 1)).Data.Select(s => s.Id));
        Assert.Equal([first.Id, call.Id], (await schemas.GetSchemasAsync(schemaIds: [first.Id, call.Id])).Data.Select(s => s.Id));

        var leads = standIn.Client<ILeadsClient>();
        var leadId = (await leads.AddLeadAsync(LeadsTests.NewLead(1, "Sam"))).Data.Id!.Value;
        // A JSON Patch add on /schemaId links the lead to the version 2 schema.
        await leads.PatchLeadAsync(leadId, [new Operation { Op = "add", Path = "/schemaId", Value = second.Id }]);
        // The linked schema is returned only when includeSchema is passed.
        Assert.Null((await leads.GetLeadAsync(leadId)).Data.Schema);
        Assert.Equal(2, (await leads.GetLeadAsync(leadId, includeSchema: true)).Data.Schema.Version);
    }

    [Fact]
    public async Task Follow_up_outcomes_and_lead_stages_are_soft_deleted()
    {
        var outcomes = standIn.Client<ILeadFollowUpOutcomesClient>();
        var outcome = (await outcomes.AddFollowUpOutcomeAsync(new LeadFollowUpOutcomeCreateModel { BrandId = 1, Name = "Booked" })).Data.Id!.Value;
        await outcomes.AddFollowUpOutcomeAsync(new LeadFollowUpOutcomeCreateModel { BrandId = 2, Name = "Lost" });
        // The update sends only Name, yet BrandId stays 1.
        var renamed = (await outcomes.UpdateFollowUpOutcomeAsync(outcome, new LeadFollowUpOutcomeUpdateModel { Name = "Sold" })).Data;
        Assert.Equal<(string?, long?)>(("Sold", 1), (renamed.Name, renamed.BrandId));
        await outcomes.DeleteFollowUpOutcomeAsync(outcome);
        // Deletion is soft: the outcome can still be read, flagged IsDeleted.
        Assert.True((await outcomes.GetFollowUpOutcomeAsync(outcome)).Data.IsDeleted);
        Assert.Empty((await outcomes.GetFollowUpOutcomesAsync(brandId: 1)).Data);
        // includeDeleted brings deleted outcomes back into the list.
        Assert.Equal(["Sold"], (await outcomes.GetFollowUpOutcomesAsync(brandId: 1, includeDeleted: true)).Data.Select(o => o.Name));

        var stages = standIn.Client<ILeadStagesClient>();
        var stage = (await stages.AddLeadStageAsync(new LeadStageCreateModel { BrandId = 1, Name = "New", SortOrder = 1 })).Data.Id!.Value;
        var kept = (await stages.AddLeadStageAsync(new LeadStageCreateModel { BrandId = 2, Name = "Won" })).Data.Id!.Value;
        await stages.AddLeadStageAsync(new LeadStageCreateModel { BrandId = 3, Name = "Other" });
        var updated = (await stages.UpdateLeadStageAsync(stage, new LeadStageUpdateModel { BrandId = 1, Name = "Open", BackgroundColor = "#00FF00" })).Data;
        // Stage updates replace fields: SortOrder was 1, is omitted here, and comes back null.
        Assert.Equal<(string?, int?, string?)>(("Open", null, "#00FF00"), (updated.Name, updated.SortOrder, updated.BackgroundColor));
        await stages.DeleteLeadStageAsync(stage);
        Assert.Equal([kept], (await stages.GetLeadStagesAsync(brandIds: [1, 2])).Data.Select(s => s.Id!.Value));
        // The brand 3 stage stays out of both lists, and includeDeleted restores the deleted stage
        // in creation order.
        Assert.Equal([stage, kept], (await stages.GetLeadStagesAsync(brandIds: [1, 2], includeDeleted: true)).Data.Select(s => s.Id!.Value));
    }

    [Fact]
    public async Task Status_change_reasons_are_added_listed_and_deleted()
    {
        var reasons = standIn.Client<IStatusChangeReasonsClient>();
        var first = (await reasons.AddStatusChangeReasonAsync(new StatusChangeReasonCreateModel { Name = "Price" })).Data.Id!.Value;
        await reasons.AddStatusChangeReasonAsync(new StatusChangeReasonCreateModel { Name = "Dates" });
        Assert.Equal("Price", (await reasons.GetStatusChangeReasonAsync(first)).Data.Name);

        await reasons.DeleteStatusChangeReasonAsync(first);

        // Unlike outcomes and stages, a deleted reason leaves the list outright. The exact match
        // relies on this being the only test in the class that adds reasons.
        Assert.Equal(["Dates"], (await reasons.GetStatusChangeReasonsAsync()).Data.Select(r => r.Name));
        // A second delete of the same reason fails with 404.
        Assert.Equal(404, (await Assert.ThrowsAsync<ApiException>(() => reasons.DeleteStatusChangeReasonAsync(first))).StatusCode);
    }
}
