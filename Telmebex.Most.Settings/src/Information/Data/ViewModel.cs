/*
 * Reading Content loads the host through a new web client every time, then returns the file name
 * of the cached URL.
 */
using System.IO;
using System.Net;

namespace Telmebex.Most.Settings.Information.Data
{
	public class ViewModel
	{
		public string Path
		{
			get => Talritra.Most.Data.Path;
		}

		public string Content
		{
			get
			{
				using (WebClient client = new WebClient())
				{
					Web.Host.Load(client);
				}
				
				return System.IO.Path.GetFileName(Web.Host.Cache.Url);
			}
		}
	}
}
