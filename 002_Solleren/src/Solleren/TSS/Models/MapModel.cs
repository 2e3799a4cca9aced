/*
 * Value types for map geometry. Point holds a tile coordinate in two shorts. Range is an inclusive
 * rectangle of points that can be walked, tested, clipped and intersected. MapOutlineTile unpacks
 * one 16-bit outline word into tile type, element, power and id. Range builds its Points on the
 * fly from its bounds, so it stores nothing but four ints.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.Models.Map;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using UnityEngine;
using Solleren.TSS.RPC.Settings;

namespace Solleren.TSS.Models
{
	public struct Range
	{
		public Range(int minX, int minY, int maxX, int maxY)
		{
			_minX = minX;
			_minY = minY;
			_maxX = maxX;
			_maxY = maxY;
		}
		
		private readonly int _minX;
		private readonly int _minY;
		private readonly int _maxX;
		private readonly int _maxY;

		public int MinX { get { return _minX; } }
		public int MinY { get { return _minY; } }
		public int MaxX { get { return _maxX; } }
		public int MaxY { get { return _maxY; } }
		
		/// <summary>
		/// Walks x in the outer loop and y in the inner loop, with both bounds inclusive; a range
		/// whose Min is above its Max yields no points.
		/// </summary>
		public IEnumerable<Point> Points
		{
			get
			{
				for (int x = MinX; x <= MaxX; ++x)
					for (int y = MinY; y <= MaxY; ++y)
						yield return new Point(x, y);
			}
		}

		public bool Contains(Point p)
		{
			return MinX <= p.X && p.X <= MaxX && MinY <= p.Y && p.Y <= MaxY;
		}

		/// <summary>
		/// Gives the overlap of two ranges: (0,0)-(5,5) and (3,3)-(10,10) give (3,3)-(5,5).
		/// Disjoint ranges give a Min above the Max, which holds no points and contains nothing.
		/// </summary>
		public static Range Intersection(Range a, Range b)
		{
			return new Range(
				System.Math.Max(a.MinX, b.MinX), System.Math.Max(a.MinY, b.MinY),
				System.Math.Min(a.MaxX, b.MaxX), System.Math.Min(a.MaxY, b.MaxY));
		}

		/// <summary>
		/// Returns the points of this range that lie outside a.
		/// </summary>
		public IList<Point> PointsExcept(Range a)
		{
			var ret = new List<Point>();
			foreach (var p in Points)
				if (!a.Contains(p))
					ret.Add(p);
			return ret;
		}
		
		/// <summary>
		/// Clamps x into [MinX, MaxX]; ClipY does the same for y.
		/// </summary>
		public int ClipX(int x)
		{
			if (x < MinX)
				return MinX;
			if (x > MaxX)
				return MaxX;
			return x;
		}

		public int ClipY(int y)
		{
			if (y < MinY)
				return MinY;
			if (y > MaxY)
				return MaxY;
			return y;
		}

		public override string ToString ()
		{
			return string.Format ("[Range: MinX={0}, MinY={1}, MaxX={2}, MaxY={3}, Points={4}]", MinX, MinY,
			                      MaxX, MaxY, Points);
		}
	}

	public struct Point
	{
		/// <summary>
		/// Sentinel with both coordinates at short.MinValue.
		/// </summary>
		public static readonly Point Invalid = new Point(short.MinValue, short.MinValue);

		/// <summary>
		/// The int values are cast to short, so anything outside the short range wraps.
		/// </summary>
		public Point(int x, int y)
			: this((short) x, (short) y)
		{
		}

		public Point(short x, short y)
		{
			_x = x;
			_y = y;
		}

		private readonly short _x;
		private readonly short _y;

		public short X { get { return _x; } }

		public short Y { get { return _y; } }

		public float Magnitude { get { return Mathf.Sqrt(_x * _x + _y * _y); } }

		public static bool operator ==(Point p, Point q)
		{
			return p.X == q.X && p.Y == q.Y;
		}

		public static bool operator !=(Point p, Point q)
		{
			return p.X != q.X || p.Y != q.Y;
		}

		public static Point operator -(Point p, Point q)
		{
			return new Point(p.X - q.X, p.Y - q.Y);
		}

		public override bool Equals(object obj)
		{
			if (obj is Point)
				return this == (Point) obj;
			return false;
		}

		public override int GetHashCode()
		{
			// Puts X's 16 bits in the upper half and Y's 16 bits in the lower half, so distinct
			// points always get distinct hashes, negative coordinates included.
			return ((X << 16) | (Y & 65535));
		}

		public override string ToString ()
		{
			return String.Format ("[Point: X={0}, Y={1}, Magnitude={2}]", X, Y, Magnitude);
		}
	}
	
	public struct MapOutlineTile
	{
		/// <summary>
		/// This is the default value, so every field reads 0. OutOfRange sets all 16 bits, so type,
		/// element and power read 15 and Id reads 0xfff.
		/// </summary>
		public static MapOutlineTile NotLoaded = new MapOutlineTile();
		public static MapOutlineTile OutOfRange = new MapOutlineTile(0xffff);

		public MapOutlineTile(ushort data)
		{
			_data = data;
		}

		private readonly ushort _data;

		/// <summary>
		/// Type is bits 8-11 of the word, element is bits 4-7 and power is bits 0-3; Id takes all
		/// three fields together as the low 12 bits.
		/// </summary>
		public MapTileType TileType
		{
			get
			{
				return (MapTileType)((_data >> 8) & 0x0f);
			}
		}

		public MapTileElement TileElement
		{
			get
			{
				return (MapTileElement)((_data >> 4) & 0x0f);
			}
		}

		public int TilePower
		{
			get
			{
				return _data & 0x0f;
			}
		}

		public int Id
		{
			get
			{
				return _data & 0x0fff;
			}
		}
	}
}
