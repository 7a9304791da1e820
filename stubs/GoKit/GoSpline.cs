// Stand-in for the GoKit tween library: GoSpline, a path through points.
using UnityEngine;

/// <summary>A path for <see cref="GoTweenConfig.positionPath"/>. It is a Catmull-Rom curve through the inner nodes (the first and last nodes only shape the ends); it needs four nodes or more.</summary>
public class GoSpline
{
	#region Fields

	private readonly Vector3[] nodes;

	#endregion

	#region Constructors

	public GoSpline(Vector3[] nodes)
	{
		this.nodes = (Vector3[])nodes.Clone();
	}

	#endregion

	#region Methods

	internal Vector3 GetPoint(float t)
	{
		int curves = this.nodes.Length - 3;
		int segment = Mathf.Min((int)(t * curves), curves - 1);
		float s = (t * curves) - segment;
		Vector3 p0 = this.nodes[segment];
		Vector3 p1 = this.nodes[segment + 1];
		Vector3 p2 = this.nodes[segment + 2];
		Vector3 p3 = this.nodes[segment + 3];
		float s2 = s * s;
		float s3 = s2 * s;
		return 0.5f * ((2f * p1) + ((p2 - p0) * s) + (((2f * p0) - (5f * p1) + (4f * p2) - p3) * s2) + (((3f * p1) - p0 - (3f * p2) + p3) * s3));
	}

	#endregion
}
