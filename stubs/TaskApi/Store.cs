// Stand-in for the Task API server, which can't be had here: the in-memory store of its collections and the
// list filter that all of them share. Everything is lost when the program stops.
using System.Globalization;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace TaskApi;

public sealed class Store
{
    // Query parameters whose name differs from the field that they filter by.
    private static readonly Dictionary<string, string> Aliases = new()
    {
        ["stageIds"] = "stageId", ["brandIds"] = "brandId", ["bookingIds"] = "bookingId", ["groupIds"] = "groupId",
        ["marketingMediaId"] = "marketingMediumId", ["schemaIds"] = "id", ["createDate"] = "createdDate", ["published"] = "publishedDate",
    };

    private readonly Dictionary<string, SortedDictionary<long, JObject>> _collections = [];
    private readonly Dictionary<string, long> _lastIds = [];

    public IEnumerable<JObject> All(string name) => Items(name).Values;

    public long NextId(string name) => _lastIds[name] = _lastIds.GetValueOrDefault(name) + 1;

    public JObject? Find(string name, long id) => Items(name).GetValueOrDefault(id);

    public JObject Get(string name, long id) => Find(name, id) ?? throw new KeyNotFoundException($"There is no {name} item with the id {id}.");

    public JObject Add(string name, JObject item, string createdField = "createdDate")
    {
        var id = NextId(name);
        item["id"] = id;
        item[createdField] = DateTime.UtcNow;
        return Items(name)[id] = item;
    }

    /// <summary>Replaces the stored fields with <paramref name="item"/>, keeping the id, the created date and the <paramref name="keep"/> fields.</summary>
    public JObject Replace(string name, long id, JObject item, params string[] keep)
    {
        var old = Get(name, id);
        foreach (var field in keep.Append("id").Append("createdDate"))
            if (old[field] is { } value) item[field] = value;
        item["modifiedDate"] = DateTime.UtcNow;
        return Items(name)[id] = item;
    }

    public void Remove(string name, long id)
    {
        Get(name, id);
        Items(name).Remove(id);
    }

    /// <summary>
    /// Keeps the items that every query parameter naming a field matches (any of its values), with <c>xFrom</c> / <c>xTo</c>
    /// bounding the date field <c>x</c>. Paging, <c>include…</c> and the <paramref name="special"/> parameters are left to the caller;
    /// items marked <c>isDeleted</c> are left out unless <c>includeDeleted=true</c>.
    /// </summary>
    public static IEnumerable<JObject> Filter(IEnumerable<JObject> items, IQueryCollection query, params string[] special)
    {
        if (query["includeDeleted"] != "true") items = items.Where(x => x.Value<bool?>("isDeleted") != true);
        foreach (var (key, values) in query.Where(p => !special.Contains(p.Key) && !p.Key.StartsWith("include") && p.Key is not ("pageNumber" or "pageSize")))
        {
            var bound = Regex.Match(key, "^(.+?)(From|To)$");
            var named = bound.Success ? bound.Groups[1].Value : key;
            var field = Aliases.GetValueOrDefault(named, named);
            if (!bound.Success)
            {
                items = items.Where(x => values.Contains(x[field]?.ToString(), StringComparer.OrdinalIgnoreCase));
                continue;
            }

            var limit = DateTime.Parse(values[0]!, CultureInfo.InvariantCulture);
            var from = bound.Groups[2].Value == "From";
            items = items.Where(x => x[field]?.Type == JTokenType.Date && (from ? x.Value<DateTime>(field) >= limit : x.Value<DateTime>(field) <= limit));
        }

        return items;
    }

    /// <summary>Keeps the items that <paramref name="match"/> any value of the query parameter <paramref name="name"/>, if it is given.</summary>
    public static IEnumerable<JObject> Where(IEnumerable<JObject> items, IQueryCollection query, string name, Func<JObject, string, bool> match)
        => query.TryGetValue(name, out var values) ? items.Where(x => values.Any(v => match(x, v!))) : items;

    public static IEnumerable<JObject> Page(IEnumerable<JObject> items, IQueryCollection query, int firstPage, int maxSize = int.MaxValue)
    {
        var size = int.TryParse(query["pageSize"], out var pageSize) ? Math.Min(pageSize, maxSize) : maxSize;
        var number = int.TryParse(query["pageNumber"], out var pageNumber) ? pageNumber - firstPage : 0;
        return items.Skip(number * size).Take(size);
    }

    private SortedDictionary<long, JObject> Items(string name) => _collections.TryGetValue(name, out var items) ? items : _collections[name] = [];
}
