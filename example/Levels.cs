using System;
using System.Linq;
using System.Reflection;

// Registers every level and prefab builder of the start: each class named *Level has a static Register().
// The main map comes first (level 0), the others by name.
public static class Levels
{
    public static void RegisterAll()
    {
        foreach (Type t in typeof(Levels).Assembly.GetTypes().Where(t => t.Name.EndsWith("Level") && t.IsClass)
                     .OrderBy(t => t.Name == "GamePanelLevel" ? "" : t.Name, StringComparer.Ordinal))
        {
            MethodInfo register = t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static);
            if (register != null) register.Invoke(null, null);
        }
    }
}
