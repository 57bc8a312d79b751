using System.IO;

namespace Telmebex.Most.Configuration.Factory
{
	public static class Configurations
	{
		/// <summary>
		/// Every configuration of the cache that can be read; folders without one (Shared, Videos)
		/// are left out.
		/// </summary>
		public static Model.Configurations Generate()
		{
			Model.Configurations result = new Model.Configurations();
			string path = Storage.Raw.Storage.Cache.Path;
			foreach (string folder in Directory.Exists(path) ? Directory.GetDirectories(path) : new string[0])
			{
				string version = System.IO.Path.GetFileName(folder);
				if (System.IO.File.Exists(Talritra.Factory.Path.Combine(folder, Model.Raw.Configuration.FileName)))
				{
					Model.Configuration configuration = Configuration.Generate(version);
					if (configuration != null)
					{
						result.Add(version, configuration);
					}
				}
			}
			return result;
		}
	}
}
