namespace Telmebex.Most.Background.Configurations
{
	/// <summary>
	/// State of the local configurations: loaded, updated from the server, or in need of a look
	/// by the user.
	/// </summary>
	public class Model : Stateful<Model.States>
	{
		public enum States
		{
			Loading,
			LoadingConfigurationsSuccessfully,
			Предупреждение,
			configUpdated,
			done
		}
	}
}
