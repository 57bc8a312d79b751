namespace Talritra.Extensions
{
	public static class DebugExtensions
	{
		/// <summary>
		/// Logs a formatted line tagged with the type of the object that writes it.
		/// </summary>
		public static void Debug(this object source, string format, params object[] args)
		{
			Logger.Log($"[{source?.GetType().Name}][Debug]{string.Format(format, args)}");
		}
	}
}
