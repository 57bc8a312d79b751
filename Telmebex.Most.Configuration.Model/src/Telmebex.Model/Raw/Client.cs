namespace Telmebex.Model.Raw
{
	/// <summary>
	/// The saved form of a detected game client: Engine.Factory.Model.Client.Add(clients, Path,
	/// IsActive) detects it again.
	/// </summary>
	public class Client
	{
		public string Path { get; set; }

		public bool IsActive { get; set; }
	}
}
