using System.Collections.Generic;

namespace Telmebex.Most.Configuration.Model
{
	/// <summary>
	/// Represents predefined configuration setting groups for UI organization.
	/// These groups are used to organize and display configuration settings in logical sections.
	/// </summary>
	public static class Group
	{
		/// <summary>
		/// Group for crosshair-related settings and configurations.
		/// </summary>
		public const string Crosshairs = "Crosshairs";

		/// <summary>
		/// Group for HUD (Heads-Up Display) settings and configurations.
		/// </summary>
		public const string Hud = "Hud";

		/// <summary>
		/// Group for team panel settings and configurations.
		/// </summary>
		public const string TeamPanels = "TeamPanels";

		/// <summary>
		/// Group for tank shell appearance and behavior settings.
		/// </summary>
		public const string TankShell = "TankShell";

		/// <summary>
		/// Group for battle-related settings and configurations.
		/// </summary>
		public const string Battle = "Battle";

		/// <summary>
		/// Group for hangar-related settings and configurations.
		/// </summary>
		public const string Hangar = "Hangar";

		/// <summary>
		/// Group for audio-related settings and configurations.
		/// </summary>
		public const string Audio = "Audio";

		/// <summary>
		/// Group for miscellaneous settings and configurations.
		/// </summary>
		public const string Other = "Other";

		/// <summary>
		/// Set of all predefined group names for validation purposes.
		/// Use this to check if a group name is predefined.
		/// </summary>
		public static readonly HashSet<string> Names = new HashSet<string>
		{
			Crosshairs,
			Hud,
			TeamPanels,
			TankShell,
			Battle,
			Hangar,
			Audio,
			Other
		};
	}
}
