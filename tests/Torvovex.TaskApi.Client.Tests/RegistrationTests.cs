/*
 * Tests the ways of registering Task API clients against the running app from the shared StandIn
 * fixture. Base-URL registration must resolve every interface derived from ITaskApiClient. Options
 * registration must route requests through the HttpClient that the supplied factory returns,
 * carrying basic-auth and api-key headers. The client factory must build clients that can store
 * and read back data. Recorder captures each outgoing request and then lets a real handler send
 * it.
 */
using System.Net.Http.Headers;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace Torvovex.TaskApi.Client.Tests;

public class RegistrationTests(StandIn standIn) : IClassFixture<StandIn>
{
    [Fact]
    public void Base_url_registration_resolves_every_client_interface()
    {
        // Reflection finds every interface derived from ITaskApiClient in the client assembly,
        // excluding ITaskApiClient itself.
        var interfaces = typeof(ITaskApiClient).Assembly.GetTypes().Where(t => t.IsInterface && t != typeof(ITaskApiClient) && typeof(ITaskApiClient).IsAssignableFrom(t)).ToList();
        // The empty Configure delegate still registers the options services, so the config
        // resolves with default values.
        using var services = new ServiceCollection().Configure<TaskApiClientConfig>(_ => { }).AddTaskApiClient(standIn.BaseUrl).BuildServiceProvider();

        // Adding or removing a client interface changes this count, so the test must be updated
        // with it.
        Assert.Equal(10, interfaces.Count);
        Assert.All(interfaces, i => Assert.IsAssignableFrom(i, services.GetRequiredService(i)));
    }

    [Fact]
    public async Task Options_registration_uses_the_factory_client_and_sends_the_auth_headers()
    {
        var seen = new List<HttpRequestMessage>();
        // Recorder wraps a real HttpClientHandler, so the recorded requests still reach the
        // running app.
        using var shared = new HttpClient(new Recorder(seen));
        using var services = new ServiceCollection()
            .Configure<TaskApiClientConfig>(c => (c.ApiKey, c.BasicAuthUser, c.BasicAuthPassword) = ("k1", "user", "pass"))
            .AddTaskApiClient(new TaskApiClientOptions(standIn.BaseUrl) { HttpClientFactory = _ => shared })
            .BuildServiceProvider();

        await services.GetRequiredService<IStatusChangeReasonsClient>().GetStatusChangeReasonsAsync();

        var request = Assert.Single(seen);
        // The expected header is the base64 of the UTF-8 bytes of "user:pass" under the "basic"
        // scheme.
        Assert.Equal(new AuthenticationHeaderValue("basic", Convert.ToBase64String("user:pass"u8.ToArray())), request.Headers.Authorization);
        Assert.Equal(["k1"], request.Headers.GetValues("api-key"));
        // BaseUrl ends in "/", so the relative path is appended to it rather than replacing its
        // last segment.
        Assert.Equal(standIn.BaseUrl + "status-change-reasons", request.RequestUri!.ToString());

        // A factory that hands out one shared client must still serve the clients resolved after its first request.
        await services.GetRequiredService<ILeadStagesClient>().GetLeadStagesAsync();
        Assert.Equal(standIn.BaseUrl + "lead-stages", seen[1].RequestUri!.ToString());
        // A whitespace-only base URL is rejected with ArgumentNullException.
        Assert.Throws<ArgumentNullException>(() => new TaskApiClientOptions(" "));
    }

    [Fact]
    public async Task Client_factory_creates_working_clients()
    {
        using var http = new HttpClient { BaseAddress = new Uri(standIn.BaseUrl) };
        // The factory is built directly from an HttpClient with BaseAddress set and a default
        // config that has no credentials.
        var factory = new ServiceProviderExtensions.TaskClientFactory(http, Options.Create(new TaskApiClientConfig()));
        var reasons = factory.GetClient<IStatusChangeReasonsClient>();

        var added = (await reasons.AddStatusChangeReasonAsync(new StatusChangeReasonCreateModel { Name = "Booked elsewhere" })).Data;

        // Reading the reason back by the Id the add returned shows that both calls reached the
        // same server state.
        Assert.Equal("Booked elsewhere", (await reasons.GetStatusChangeReasonAsync(added.Id!.Value)).Data.Name);
    }

    private sealed class Recorder(List<HttpRequestMessage> seen) : DelegatingHandler(new HttpClientHandler())
    {
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The request is recorded before it is forwarded, so it is captured even if sending
            // fails.
            seen.Add(request);
            return base.SendAsync(request, cancellationToken);
        }
    }
}
