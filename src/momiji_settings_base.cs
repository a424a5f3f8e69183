/*
 * Translates language codes to list positions and native names, and reads typed settings from
 * name=value entries with a default fallback.
 */
using System;
using System.Collections.Generic;

internal abstract class momiji_settings_base {
    private static readonly List<string> languages = new List<string> { "en-us", "ja-jp", "zh-cn" };

    internal static string[] native_name_of_languages {
        get {
            // Same order as languages, so indexes from index_of_language line up.
            List<string> languages = new List<string>();
            foreach (string language in momiji_settings_base.languages) {
                languages.Add(new System.Globalization.CultureInfo(language).NativeName);
            }
            return languages.ToArray();
        }
    }

    internal static int index_of_language(string language) {
        // Lowercased before lookup, so "EN-US" gives 0; unlisted codes give -1.
        return momiji_settings_base.languages.IndexOf(language.ToLower());
    }

    internal static string name_of_language(int index) {
        return momiji_settings_base.languages[index];
    }

    internal static object search_property(string[] entries, string name, object value) {
        if (entries != null) {
            foreach (string entry in entries) {
                // Lowercases the whole entry, value included, and needs exactly one '='; the first
                // matching name wins and is converted to value's runtime type, so value must be
                // non-null.
                string[] property = entry.ToLower().Split('=');
                if (2 == property.Length && name.ToLower() == property[0].Trim()) {
                    return Convert.ChangeType(property[1].Trim(), value.GetType());
                }
            }
        }
        return value;
    }
}
