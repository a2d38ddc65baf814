using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Microsoft.Extensions.Options;

namespace Torvovex.TaskApi.Client;

public abstract class TaskApiClientBase
{
    public TaskApiClientConfig Config { get; }

    public TaskApiClientBase(IOptions<TaskApiClientConfig> config) => Config = config.Value;

    protected ValueTask<HttpRequestMessage> CreateHttpRequestMessageAsync(CancellationToken cancellationToken)
    {
        var request = new HttpRequestMessage();
        if (Config.BasicAuthUser is not null) request.Headers.Authorization = CreateAuthorizationHeader(Config.BasicAuthUser, Config.BasicAuthPassword);
        if (Config.ApiKey is not null) request.Headers.Add("api-key", Config.ApiKey);

        return new ValueTask<HttpRequestMessage>(request);
    }

    private static AuthenticationHeaderValue CreateAuthorizationHeader(string username, string password)
        => new AuthenticationHeaderValue("basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password)));
}

public class TaskApiClientConfig
{
    public string? BasicAuthUser { get; set; }
    public string? BasicAuthPassword { get; set; }
    public string? ApiKey { get; set; }
}

public class TaskApiClientOptions
{
    public Func<IServiceProvider /* provides scoped services to HttpClientFactory if needed */, HttpClient>? HttpClientFactory { get; set; } = null;
    public readonly Uri BaseAddress;

    public TaskApiClientOptions(string baseAddress)
    {
        if (string.IsNullOrWhiteSpace(baseAddress))
        {
            throw new ArgumentNullException(nameof(baseAddress));
        }

        BaseAddress = new Uri(baseAddress);
    }
}

/// <summary>Marks the generated client interfaces that <see cref="ServiceProviderExtensions.AddTaskApiClient(Microsoft.Extensions.DependencyInjection.IServiceCollection, string, Microsoft.Extensions.DependencyInjection.ServiceLifetime)"/> registers.</summary>
public interface ITaskApiClient
{
}

/// <summary>Thrown when the Task API answers with a status code outside 2xx.</summary>
public class ApiException(string message, int statusCode, string? response) : Exception(message)
{
    public int StatusCode { get; } = statusCode;

    public string? Response { get; } = response;
}
