/*
 * Starts the app in-process before the tests in a class run and builds a provider with the clients
 * registered against its address.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using TaskApi;

namespace Torvovex.TaskApi.Client.Tests;

/// <summary>The Task API stand-in started in-process, and the clients registered with AddTaskApiClient as a caller does.</summary>
public sealed class StandIn : IAsyncLifetime
{
    private WebApplication _app = default!;
    private ServiceProvider _services = default!;

    public string BaseUrl { get; private set; } = "";

    public async Task InitializeAsync()
    {
        // Port 0 binds a free port, and the Warning log level keeps output quiet.
        _app = TaskApiStandIn.Build("--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning");
        await _app.StartAsync();
        // The trailing slash lets clients join relative paths to the bound address.
        BaseUrl = _app.Urls.First() + "/";
        _services = new ServiceCollection()
            .Configure<TaskApiClientConfig>(config => config.ApiKey = "test-key")
            .AddTaskApiClient(BaseUrl)
            .BuildServiceProvider();
    }

    /// <summary>
    /// Clients resolve from a provider whose config carries the API key "test-key".
    /// </summary>
    public T Client<T>() where T : ITaskApiClient => _services.GetRequiredService<T>();

    public async Task DisposeAsync()
    {
        // The client provider is disposed first, then the app it calls.
        await _services.DisposeAsync();
        await _app.DisposeAsync();
    }
}
