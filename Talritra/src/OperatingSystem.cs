/*
 * Reports the running system's description and processor architecture as text, both read from
 * RuntimeInformation.
 */
namespace Talritra
{
	public static class OperatingSystem
	{
		public static string Title
		{
			get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; }
		}
	}

	public static class Platform
	{
		public static string Name
		{
			// The enum's name, such as X64 or Arm64.
			get { return System.Runtime.InteropServices.RuntimeInformation.OSArchitecture.ToString(); }
		}
	}
}
