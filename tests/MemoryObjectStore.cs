using System.Collections.Generic;
using TalvaLio.Model;

/// <summary>
/// Object store held in memory, for the tests that run an adapter without the engine's database;
/// compiled into each test project that uses it.
/// </summary>
public class MemoryObjectStore : ObjectStore
{
    private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

    private static string Id(string domain, string key) => domain + "\u0001" + key;

    protected override string OnRead(string domain, string key)
    {
        lock (_values) return _values.TryGetValue(Id(domain, key), out string json) ? json : null;
    }

    protected override void OnWrite(string domain, string key, string json)
    {
        lock (_values) _values[Id(domain, key)] = json;
    }

    protected override void OnDelete(string domain, string key)
    {
        lock (_values) _values.Remove(Id(domain, key));
    }
}
