/*
 * Immutable two-dimensional vector of doubles; every operator and Normalize returns a new
 * instance.
 */
using System;

namespace Solleren.TSS.Models
{
    public class Vector
    {
        private readonly double _x;
        private readonly double _y;
        public Vector(double x, double y)
        {
            _x = x;
            _y = y;
        }

        public double X { get { return _x; } }
        public double Y { get { return _y; } }

        public Vector Normalize()
        {
            // Divides by the length: (3, 4) has Abs2 25 and Abs 5 and normalizes to (0.6, 0.8); a
            // zero vector gives NaN components.
            double m = this.Abs;

            return new Vector(X / m, Y / m);
        }

        public double Abs2 { get { return X * X + Y * Y; } }

        public double Abs { get { return Math.Sqrt(this.Abs2); } }

        public static Vector operator +(Vector p, Vector q)
        {
            return new Vector(p.X + q.X, p.Y + q.Y);
        }

        public static Vector operator -(Vector p, Vector q)
        {
            return new Vector(p.X - q.X, p.Y - q.Y);
        }

        public static Vector operator *(double a, Vector p)
        {
            return new Vector(a * p.X, a * p.Y);
        }
    }
}
