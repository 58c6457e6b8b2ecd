/*
 * One exported localized string resource: its id, its language, name, type and value, plus flags
 * and action text. Only LocaleStringResourceID and LanguageID are non-nullable, so every other
 * field may come back empty.
 */
namespace MELTAFEN.Models;

public class spLocaleStringResourceExportResult
{
    /// <summary>
    /// Three-state flag: true, false, or null when the row does not say.
    /// </summary>
    public bool? IsOld
    {
        get;
        set;
    }

    public int LocaleStringResourceID
    {
        get;
        set;
    }

    public int LanguageID
    {
        get;
        set;
    }

    public string LanguageName
    {
        get;
        set;
    }

    public string ResourceName
    {
        get;
        set;
    }

    public string ResourceType
    {
        get;
        set;
    }

    /// <summary>
    /// Also three-state, so callers must decide how to treat null rather than assume false.
    /// </summary>
    public bool? DoNotOverWrite
    {
        get;
        set;
    }

    public string ResourceValue
    {
        get;
        set;
    }

    public string Type
    {
        get;
        set;
    }

    public string Action
    {
        get;
        set;
    }
}
