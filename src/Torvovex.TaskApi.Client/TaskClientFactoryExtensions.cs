/*
 * Registers the generated Task API client implementations with dependency injection. Both
 * AddTaskApiClient overloads use GetClientTypes to scan the assembly that holds ITaskApiClient.
 * Each concrete class is paired with the first of its interfaces that extends ITaskApiClient, and
 * classes with no such interface are skipped. One descriptor is added per pair, and its factory
 * builds the implementation through ActivatorUtilities: an HttpClient is passed as an extra
 * argument and every other constructor parameter comes from the provider. The nested
 * TaskClientFactory instead picks and builds a client by reflection on each call.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;

namespace Torvovex.TaskApi.Client;

public static class ServiceProviderExtensions
{
    private static readonly Type ClientInterfaceType = typeof(ITaskApiClient);

    /// <summary>
    /// All generated clients will use shared default options.
    /// </summary>
    /// <example>builder.Services.AddTaskApiClient(Configuration["TaskApiBaseUrl"])</example> 
    public static IServiceCollection AddTaskApiClient(this IServiceCollection builder, string baseUrl, ServiceLifetime lifetime = ServiceLifetime.Scoped)
    {
        // One HttpClient is created at registration time and handed to every instance of every
        // registered client, whatever the lifetime.
        var client = new HttpClient { BaseAddress = new Uri(baseUrl) };
        var clientTypes = GetClientTypes();

        foreach (var (@base, implType) in clientTypes)
        {
            // ActivatorUtilities matches client to the HttpClient constructor parameter and
            // resolves the rest, such as IOptions<TaskApiClientConfig>, from the provider.
            builder.Add(new ServiceDescriptor(@base, provider => ActivatorUtilities.CreateInstance(provider, implType, client), lifetime));
        }

        return builder;
    }

    /// <summary>
    /// All generated clients will use shared options settings from <see cref="TaskApiClientOptions"/>
    /// </summary>
    /// <example>builder.Services.AddTaskApiClient(new TaskApiClientOptions(Configuration["TaskApiBaseUrl"]))</example>
    public static IServiceCollection AddTaskApiClient(this IServiceCollection builder, TaskApiClientOptions options, ServiceLifetime lifetime = ServiceLifetime.Scoped)
    {
        HttpClient? fallbackClient = null;
        // Without a factory a single shared client is built once here; with one, a fresh client is
        // requested on each resolution.
        if (options.HttpClientFactory == null)
        {
            fallbackClient = new HttpClient { BaseAddress = options.BaseAddress };
        }

        var clientTypes = GetClientTypes();
        foreach (var (@base, implType) in clientTypes)
        {
            builder.Add(new ServiceDescriptor(@base, provider =>
            {
                if (options.HttpClientFactory != null)
                {
                    var client = options.HttpClientFactory(provider);
                    // The options' base address always wins, so the relative paths the clients
                    // build resolve against it.
                    if (client.BaseAddress != options.BaseAddress) client.BaseAddress = options.BaseAddress;

                    return ActivatorUtilities.CreateInstance(provider, implType, client);
                }
                else if (fallbackClient != null)
                {
                    return ActivatorUtilities.CreateInstance(provider, implType, fallbackClient);
                }

                // Reached only when HttpClientFactory was set at registration but is null at
                // resolution, because the property is read again on each call.
                throw new InvalidOperationException("Failed to initialize a client. Ensure client options is correct.");
            }, lifetime));
        }

        return builder;
    }

    /// <summary>
    /// Resolves client types from current assembly
    /// </summary>
    private static IEnumerable<(Type @base, Type implType)> GetClientTypes()
        => ClientInterfaceType.Assembly.GetTypes()
        .Where(x => x is not null && x.IsClass && !x.IsAbstract && ClientInterfaceType.IsAssignableFrom(x))
        .Select(impl => (
            @base: impl.GetInterfaces().FirstOrDefault(@interface => @interface != ClientInterfaceType && ClientInterfaceType.IsAssignableFrom(@interface)),
            implType: impl))
        .Where(x => x.@base != null);

    public class TaskClientFactory
    {
        private readonly HttpClient _httpClient;
        private readonly Microsoft.Extensions.Options.IOptions<TaskApiClientConfig> _options;

        public TaskClientFactory(HttpClient httpClient, Microsoft.Extensions.Options.IOptions<TaskApiClientConfig> options)
        {
            _httpClient = httpClient;
            _options = options;
        }

        public T GetClient<T>() where T : ITaskApiClient
        {
            // First throws InvalidOperationException when no concrete class in the assembly
            // implements T; when several do, whichever GetTypes lists first is used.
            var clientType = ClientInterfaceType.Assembly.GetTypes()
                .First(x => x is not null && x.IsClass && !x.IsAbstract && typeof(T).IsAssignableFrom(x));

            // The chosen class needs a public constructor that takes IOptions<TaskApiClientConfig>
            // and then HttpClient, in that order.
            return (T)Activator.CreateInstance(clientType, _options, _httpClient)!;
        }
    }
}
