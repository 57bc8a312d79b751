namespace Telmebex.Model.Raw
{
	/// <summary>
	/// The saved state of the media player on the modifications page. Nothing reads a member of it
	/// yet; the player's own settings join it with the player.
	/// </summary>
	public class MediaPlayer
	{
	}
}
