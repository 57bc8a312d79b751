namespace Telmebex.Most.Engine.Services
{
	public interface ISettingsService
	{
		AppSettings CurrentSettings { get; }

		/// <summary>
		/// Writes CurrentSettings to the data folder.
		/// </summary>
		void Save();
	}
}
