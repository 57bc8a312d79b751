namespace Talritra
{
	public static class Computer
	{
		public static class Memory
		{
			/// <summary>
			/// The memory of this computer in kilobytes.
			/// </summary>
			public static long Total
			{
				get { return System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / 1024; }
			}
		}
	}
}
