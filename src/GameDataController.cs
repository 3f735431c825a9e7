using UnityEngine;

public static class GameDataController
{
    public static bool AndroidInternalPathReady;
    public static string AndroidInternalPath = string.Empty;

    /// <summary>
    /// Saves a serializable class instance with the given identifier to the device. T is the type
    /// could also be a ES2Type and then it is saved as that
    /// </summary>
    public static void Save<T>(T obj, string identifier)
    {
        ES2.Save<T>(obj, AndroidInternalPath + identifier);
    }

    /// <summary>
    /// Loads a serializable class instance with the given identifier
    /// </summary>
    public static T Load<T>(string identifier)
    {
        return ES2.Load<T>(AndroidInternalPath + identifier);
    }
    
    /// <summary>
    /// Checks if the specified identifier exists in the device
    /// </summary>
    public static bool Exists(string identifier)
    {
        return ES2.Exists(AndroidInternalPath + identifier);
    }

    /// <summary>
    /// Deletes the data with the specified identifier from the devices persistent data path
    /// </summary>
    public static void Delete(string identifier)
    {
        ES2.Delete(AndroidInternalPath + identifier);

    }


}
