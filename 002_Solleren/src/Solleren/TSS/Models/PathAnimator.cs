/*
 * Moves an animated object along a polyline at a fixed distance per frame, then disposes it.
 * PathUpdater splits each segment into equal steps. The coroutine applies one point per frame with
 * a facing taken from the previous point and stops early if the target dies.
 */
using System;
using System.Collections.Generic;

namespace Solleren.TSS.Models
{
    public class PathAnimator
    {
        public static System.Collections.IEnumerator CreateCoroutine(IAnimationObject target, double speed, Vector[] path)
        {
            var updater = PathUpdater(path, speed);
            Vector prev = new Vector(0.0, 0.0);
            foreach (var p in updater)
            {
                if (!target.IsAlive) { break; }

                // prev starts at (0, 0), so the first facing is relative to the origin; isUp is
                // true when Y decreases.
                bool isRight = prev.X < p.X;
                bool isUp = prev.Y > p.Y;

                target.SetPosition((float)p.X, (float)p.Y);
                target.SetDirection(isRight, isUp);
                prev = p;
                yield return null;
            }

            if (target.IsAlive)
            {
                target.Dispose();
            }
        }

        private static IEnumerable<Vector> PathUpdater(Vector start, Vector end, double speed)
        {
            Vector p = start;
            Vector direction = end - p;
            double distance = direction.Abs;
            direction = direction.Normalize();
            // Truncation can stop a segment short of its end: distance 10 at speed 3 yields 3, 6
            // and 9, and the next segment starts from the exact node. A zero-length segment yields
            // nothing.
            int n = (int)(distance / speed);

            Vector v = speed * direction;
            for (int i = 0; i < n; ++i)
            {
                p += v;

                yield return p;
            }
        }

        private static IEnumerable<Vector> PathUpdater(Vector[] path, double speed)
        {
            Vector prev = null;

            foreach (Vector node in path)
            {
                if (prev != null)
                {
                    foreach (var p in PathUpdater(prev, node, speed))
                    {
                        yield return p;
                    }
                }

                prev = node;
            }
        }
    }
}
