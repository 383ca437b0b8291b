// Stand-in of HOTween's path component: the points that a path tween runs through.
using UnityEngine;

namespace Holoville.HOTween.Path
{
	public class HOPath : Component
	{
		public Vector3[] points;

		public PlugVector3Path MakePlugVector3Path ()
		{
			return new PlugVector3Path (points);
		}
	}
}
