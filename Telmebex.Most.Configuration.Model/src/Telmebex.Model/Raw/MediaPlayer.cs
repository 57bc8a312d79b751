namespace Telmebex.Model.Raw
{
	/// <summary>
	/// The saved state of the media player on the modifications page.
	/// </summary>
	public class MediaPlayer
	{
	}
}
