namespace ElraFen.SmartBrowser.Mui;

/// <summary>
/// Hack to ensure assembly is included in app. UseMultilingualResources apparently hacks it not to include the assembly if it is unavailable.
/// </summary>
public class SmartBrowserMuiHack
{
}
