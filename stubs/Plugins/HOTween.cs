// Stand-in for the HOTween plug-in: the scripts only name its namespace in a using.
namespace Holoville.HOTween
{
	public class HOTween
	{
	}
}
