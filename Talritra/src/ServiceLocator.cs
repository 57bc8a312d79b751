namespace Talritra
{
	/// <summary>
	/// Gives the program's services to code that is not built by the container; the start sets
	/// <see cref="Provider"/> once.
	/// </summary>
	public static class ServiceLocator
	{
		public static System.IServiceProvider Provider { get; set; }

		/// <summary>
		/// Null when no provider is set or the type is not registered.
		/// </summary>
		public static T GetService<T>()
		{
			return (T)Provider?.GetService(typeof(T));
		}
	}
}
