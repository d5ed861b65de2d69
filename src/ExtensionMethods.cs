using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// NOTE: This is an Extension Method, meaning it is used to ADD methods to existing
/// types (gameobject in this case). An Extension Method MUST be defined in a static
/// class! AND has to use the keyword 'this' to define what kind of type you are making
/// an extension to!
///
/// https://msdn.microsoft.com/en-us/library/bb383977.aspx?f=255&mspperror=-2147217396
/// https://msdn.microsoft.com/en-us/library/bb311042.aspx
///
/// </summary>
static class ExtensionMethods
{
    /// <para> Usage example </para>
    /// <example>
    /// <code>
    /// foreach (var child in collection.GetChildren())
    /// {
    ///     if(collection == null) { continue; }
    ///     ... code here ...
    /// }
    /// </code>
    /// </example>
    /// <param name="go">GameObject to find all children of</param>
    /// <returns>A List of the children of go</returns>
    public static List<GameObject> GetChildren(this GameObject go) {
        // A new list is built on every call, so changing the hierarchy afterwards does not alter
        // it; a childless object gives an empty list.
        List<GameObject> sceneThings = new List<GameObject>();

        //foreach Transform element in the gameobject, which is a collection we can loop through.
        foreach (Transform child in go.transform) {
            sceneThings.Add(child.gameObject);
        }
        return sceneThings;
    }

    /// <summary>
    /// Hands the object back to its pool: PoolManager and MapManager reuse inactive objects.
    /// </summary>
    public static void Recycle(this GameObject go) {
        go.SetActive(false);
    }
}
