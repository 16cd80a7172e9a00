/*
 * Returns the value for a key in the device language, loading that language's file once and
 * caching its table; an unknown key is logged with the owner's name and comes back unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Localized values from Resources/Localization/&lt;language&gt;, one Key=Value a line, read once.
/// </summary>
public static class XLocalization
{
    static Dictionary<SystemLanguage, Dictionary<string, string>> tables = new();

    public static string Get(GameObject owner, string key) {
        SystemLanguage language = Application.systemLanguage;
        // Splits on the first '=' only; lines without one are dropped.
        if (!tables.ContainsKey(language))
            tables[language] = Resources.Load<TextAsset>("Localization/" + language).text.Split('\n')
                .Select(line => line.Trim().Split('=', 2)).Where(pair => pair.Length == 2).ToDictionary(pair => pair[0], pair => pair[1]);
        if (tables[language].TryGetValue(key, out string value))
            return value;
        Debug.Log(owner.name + ": no localized value for " + key);
        return key;
    }
}
