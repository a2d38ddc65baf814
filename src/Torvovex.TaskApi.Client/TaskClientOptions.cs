/*
 * Holds the shared plumbing of the Task API clients: settings, the base class that sends requests,
 * and the error type. A client derived from TaskApiClientBase calls SendAsync. SendAsync gets a
 * request carrying the auth headers from CreateHttpRequestMessageAsync and adds the method,
 * relative path, query string and JSON body. It sends the request on the injected HttpClient, then
 * either deserializes the answer or throws ApiException with the status and raw body.
 * TaskApiClientOptions supplies the base address and optional HttpClient factory to the
 * registration code.
 */
using System.Collections;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;

namespace Torvovex.TaskApi.Client;

public abstract class TaskApiClientBase
{
    public TaskApiClientConfig Config { get; }

    /// <summary>
    /// This constructor leaves HttpClient unset, so SendAsync needs an instance built with the
    /// two-argument constructor.
    /// </summary>
    public TaskApiClientBase(IOptions<TaskApiClientConfig> config) => Config = config.Value;

    protected TaskApiClientBase(IOptions<TaskApiClientConfig> config, HttpClient httpClient) : this(config) => HttpClient = httpClient;

    protected HttpClient HttpClient { get; } = default!;

    protected ValueTask<HttpRequestMessage> CreateHttpRequestMessageAsync(CancellationToken cancellationToken)
    {
        var request = new HttpRequestMessage();
        // The header is added whenever the user name is set, and a null password concatenates as
        // empty. User "a" alone gives credentials "a:", and user "a" with password "b" gives the
        // Base64 of "a:b", which is "YTpi".
        if (Config.BasicAuthUser is not null) request.Headers.Authorization = CreateAuthorizationHeader(Config.BasicAuthUser, Config.BasicAuthPassword);
        // Basic auth and the api-key header are independent, so both are sent if both are
        // configured.
        if (Config.ApiKey is not null) request.Headers.Add("api-key", Config.ApiKey);

        return new ValueTask<HttpRequestMessage>(request);
    }

    /// <summary>Sends one request to <paramref name="path"/> (relative to the base address) and reads the <c>{"data": …}</c> answer.</summary>
    protected async Task<T> SendAsync<T>(HttpMethod method, string path, object? body, CancellationToken cancellationToken, params (string Name, object? Value)[] query)
    {
        using var request = await CreateHttpRequestMessageAsync(cancellationToken).ConfigureAwait(false);
        request.Method = method;
        // The URI is relative, so it is resolved against the HttpClient's BaseAddress.
        request.RequestUri = new Uri(path + QueryString(query), UriKind.Relative);
        if (body is not null) request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");

        using var response = await HttpClient.SendAsync(request, cancellationToken).ConfigureAwait(false);
        // The body is read before the status check so that the text of a failing answer can travel
        // in ApiException.Response.
        var text = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
        if (!response.IsSuccessStatusCode)
            throw new ApiException($"The HTTP status code of the response was not expected ({(int)response.StatusCode}).", (int)response.StatusCode, text);

        // The whole response text is deserialized into T, so T must describe the full body shape.
        return JsonConvert.DeserializeObject<T>(text)!;
    }

    protected Task SendAsync(HttpMethod method, string path, CancellationToken cancellationToken)
        => SendAsync<object>(method, path, null, cancellationToken);

    private static string QueryString((string Name, object? Value)[] query)
    {
        // Collections other than strings expand into one pair per item, and nulls are dropped
        // whether top-level or inside a collection. For example, ("ids", [1, 2]), ("done", true),
        // ("q", null) gives "?ids=1&ids=2&done=true". Booleans become lowercase, DateTime uses the
        // sortable "s" pattern, and everything else is formatted with the invariant culture. Only
        // values are escaped; names go in as given.
        var pairs = query
            .SelectMany(p => p.Value is IEnumerable values and not string ? values.Cast<object>().Select(v => (p.Name, Value: v)) : [(p.Name, Value: p.Value)])
            .Where(p => p.Value is not null)
            .Select(p => p.Name + "=" + Uri.EscapeDataString(p.Value switch
            {
                bool b => b ? "true" : "false",
                DateTime d => d.ToString("s", CultureInfo.InvariantCulture),
                var v => Convert.ToString(v, CultureInfo.InvariantCulture)!,
            }));
        var text = string.Join("&", pairs);
        // With no pairs left no "?" is added, so the path stays unchanged.
        return text.Length == 0 ? "" : "?" + text;
    }

    private static AuthenticationHeaderValue CreateAuthorizationHeader(string username, string password)
        => new AuthenticationHeaderValue("basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password)));
}

public class TaskApiClientConfig
{
    /// <summary>
    /// Each setting is optional, and a null value leaves its header off.
    /// </summary>
    public string? BasicAuthUser { get; set; }
    public string? BasicAuthPassword { get; set; }
    public string? ApiKey { get; set; }
}

public class TaskApiClientOptions
{
    /// <summary>
    /// The factory receives the provider of the current resolution and is called for every client
    /// instance.
    /// </summary>
    public Func<IServiceProvider /* provides scoped services to HttpClientFactory if needed */, HttpClient>? HttpClientFactory { get; set; } = null;
    public readonly Uri BaseAddress;

    public TaskApiClientOptions(string baseAddress)
    {
        // Null, empty and whitespace strings are all rejected with ArgumentNullException. Any
        // other value must be an absolute address, or new Uri throws UriFormatException.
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

    /// <summary>
    /// Response holds the raw response text, which may be empty.
    /// </summary>
    public string? Response { get; } = response;
}
