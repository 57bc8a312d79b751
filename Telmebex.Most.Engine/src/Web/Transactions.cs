using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml.Serialization;
using Raw = Telmebex.Most.Configuration.Model.Raw;

namespace Telmebex.Most.Web
{
	public static class Transactions
	{
		/// <summary>
		/// The server's transactions of each listed configuration (&lt;Host.Cache.Url&gt;/&lt;version&gt;/transactions.xml),
		/// each marked with its version. A configuration that has none on the server (such as
		/// "Shared") is left out (logged); other errors are thrown.
		/// </summary>
		public static List<Raw.Transactions> Load(WebClient client, Raw.Configurations configurations)
		{
			if (Host.Cache.Url == null)
			{
				Host.Load(client);
			}
			List<Raw.Transactions> result = new List<Raw.Transactions>();
			foreach (Raw.Configuration configuration in configurations ?? new Raw.Configurations())
			{
				string url = $"{Host.Cache.Url}/{configuration.Version}/{Raw.Transactions.FileName}";
				try
				{
					using (Stream stream = client.OpenRead(url))
					{
						Raw.Transactions transactions = (Raw.Transactions)new XmlSerializer(typeof(Raw.Transactions)).Deserialize(stream);
						transactions.Version = configuration.Version;
						result.Add(transactions);
					}
				}
				catch (WebException e) when ((e.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
				{
					Talritra.Logger.Log($"[Transactions][None]{url}");
				}
			}
			return result;
		}
	}
}
