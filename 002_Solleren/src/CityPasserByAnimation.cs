using System.Collections.Generic;
using Solleren.TSS.Models;

/// <summary>
/// Paths of the passers-by walking through the village: in from one side, past a few random
/// points of the streets, and out at the other side.
/// </summary>
public static class CityPasserByAnimation
{
	private const float Left = -280f;		// just outside the initial area (480 wide)
	private const float Right = 280f;
	private const float ExtendedRight = 760f;	// with the extension area (960 wide)
	private const float Top = 80f;
	private const float Bottom = -120f;
	private const int MinWayPoints = 2;
	private const int MaxWayPoints = 4;

	public static List<Vector> GetPath(System.Random rnd, bool extended)
	{
		float right = extended ? ExtendedRight : Right;
		bool fromLeft = rnd.Next(2) == 0;
		var path = new List<Vector>();
		path.Add(new Vector(fromLeft ? Left : right, RandomY(rnd)));

		int count = rnd.Next(MinWayPoints, MaxWayPoints + 1);
		for (int i = 1; i <= count; i++)
		{
			// The points go on across the village, so the walker does not turn back.
			double t = (i - 1 + rnd.NextDouble()) / count;
			double x = fromLeft ? Left + (right - Left) * t : right - (right - Left) * t;
			path.Add(new Vector(x, RandomY(rnd)));
		}

		path.Add(new Vector(fromLeft ? right : Left, RandomY(rnd)));
		return path;
	}

	private static double RandomY(System.Random rnd)
	{
		return Bottom + (Top - Bottom) * rnd.NextDouble();
	}
}
