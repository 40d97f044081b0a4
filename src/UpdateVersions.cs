using System.Collections.Generic;

/// <summary>
/// 资源版本: the version of each resource file, as the master server lists it; the last list taken
/// is kept in the settings.
/// </summary>
public class UpdateVersions
{
    public Dictionary<string, int> versions = new Dictionary<string, int>();

    /// <summary>
    /// The files whose version in "newer" is higher than here, or that are not here.
    /// </summary>
    public List<string> GetChanged(UpdateVersions newer)
    {
        List<string> changed = new List<string>();
        foreach (KeyValuePair<string, int> pair in newer.versions)
        {
            int version;
            if (!versions.TryGetValue(pair.Key, out version) || version < pair.Value)
            {
                changed.Add(pair.Key);
            }
        }
        return changed;
    }
}
