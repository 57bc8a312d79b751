/*
 * Carries a realm code, which Storage.Telmebex.EngineConfig.Load fills with "RU".
 */
namespace Talritra.Model
{
	public class EngineConfig
	{
		public string Realm { get; set; }
	}
}
