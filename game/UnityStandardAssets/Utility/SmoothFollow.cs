namespace UnityStandardAssets.Utility
{
	/// <summary>
	/// The follow camera that GameController and CameraController drive: SmoothFollowOld under the
	/// standard-assets name.
	/// </summary>
	public class SmoothFollow : SmoothFollowOld
	{
	}
}
