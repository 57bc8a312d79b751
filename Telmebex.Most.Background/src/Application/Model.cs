namespace Telmebex.Most.Background.Application
{
	/// <summary>
	/// State of the program's own update; every change is announced.
	/// </summary>
	public class Model : Stateful<Model.States>
	{
		public enum States
		{
			ReadyToWork,
			Чтение_конфигурации,
			CheckingRoot,
			CheckingSection,
			Получение_наборов_отличий,
			Обновление,
			UpdatingDone,
			Unavailable,
			DownloadUpdateError,
			ApplicationError,
			AuthenticationError,
			UpdatingError,
			ValidationError,
			appStartDone,
			coreUpdated
		}


		/// <summary>
		/// The downloaded installer of the newer version; null until Storage.Download has it.
		/// </summary>
		public string Path { get; set; }
	}
}
