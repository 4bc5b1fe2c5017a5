using Microsoft.Win32;

namespace Prirevia.Controller.Utility
{
	/// <summary>
	/// Settings kept in the registry under the current user's key Software\Prirevia\section.
	/// </summary>
	public class utility
	{
		public string GetRegSetting(string section, string key, string defaultValue)
		{
			// A missing key or value gives the default.
			using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software\\Prirevia\\" + section))
			{
				if (regKey == null)
					return defaultValue;
				return regKey.GetValue(key, defaultValue).ToString();
			}
		}
	}
}
