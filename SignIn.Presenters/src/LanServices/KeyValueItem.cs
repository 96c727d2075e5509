/*
 * Plain data holder pairing a string key with a string value.
 */
using Newtonsoft.Json;

namespace SignIn.Presenters.LanServices
{
	public class KeyValueItem
	{
		public string Key
		{
			get;
			set;
		}

		public string Value
		{
			get;
			set;
		}
	}
}
