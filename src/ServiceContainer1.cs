/*
 * Static store shared across the scene, holding the passport collection plus the current passport
 * name and flags. The collection is null until SetContainer assigns one, so AddObject needs that
 * call first. Nullable resets everything.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ServiceContainer1
{
    private static Dictionary<string, ATap1> passports;

    public static GameObject Ob_ject { get; set; }
    public static string CurrentPassportName { get; set; }
    public static bool IsSlot { get; set; }
    public static bool IsStamp { get; set; }

    public static void AddObject(string name, ATap1 item) => passports.Add(name, item);

    public static Dictionary<string, ATap1> GetCollection() => passports;

    public static void SetContainer(Dictionary<string, ATap1> container) => passports = container;

    public static void ContainerToNull() => passports = null;

    public static void Nullable() 
    {
        ContainerToNull();
        Ob_ject = null;
        CurrentPassportName = null;
        IsSlot = false;
        IsStamp = false; 
    }
}
