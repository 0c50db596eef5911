using System.Globalization;

/// <summary>
/// Reads the device's country for GameManager.Awake, which picks the price labels from it.
/// </summary>
public class DeviceHelper
{
    /// <summary>
    /// The country of the current culture's region in lower case, e.g. "kr", "jp", "tw", "hk", "us".
    /// </summary>
    public string GetCountryCode()
    {
        try
        {
            return new RegionInfo(CultureInfo.CurrentCulture.Name).TwoLetterISORegionName.ToLowerInvariant();
        }
        catch (System.ArgumentException)
        {
            return "";
        }
    }
}
