// Stand-in for Easy Save (ES2): each value in its own file, named by its identifier, under
// Application.persistentDataPath, written as JSON.
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
    private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

    private static string PathOf(string identifier) => Path.Combine(Application.persistentDataPath, identifier);

    public static void Save<T>(T obj, string identifier)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(PathOf(identifier)));
        File.WriteAllText(PathOf(identifier), JsonSerializer.Serialize(obj, Options));
    }

    // Throws where nothing is saved under the identifier.
    public static T Load<T>(string identifier) => JsonSerializer.Deserialize<T>(File.ReadAllText(PathOf(identifier)), Options);

    public static bool Exists(string identifier) => File.Exists(PathOf(identifier));

    public static void Delete(string identifier) => File.Delete(PathOf(identifier));
}
