/*
 * Converts between integer tile indices and world positions with a 2x2 linear map and its
 * precomputed inverse. The transform's columns are the world vectors of one step along each tile
 * axis, so tile (x, y) maps to x times the first column plus y times the second. ConvertBack
 * applies the inverse and rounds to the nearest tile. For example, with the first column (2,1) and
 * the second (-2,1), tile (1,1) maps to world (0,2), and world (0,2) maps back to (1,1).
 */
using Solleren.TSS.Models;
using UnityEngine;

namespace Solleren.TSS.Map {

    public struct Matrix2x2 {
        public float m00, m01;
        public float m10, m11;

        public float Determinant {
            get {
                return m00 * m11 - m01 * m10;
            }
        }

        /// <summary>
        /// Standard inverse of a 2x2 matrix; the determinant must be nonzero. For m00=2, m01=-2,
        /// m10=1, m11=1, the determinant is 4 and the inverse is (0.25, 0.5; -0.25, 0.5).
        /// </summary>
        public Matrix2x2 Invert() {
            var m = new Matrix2x2();
            var det = Determinant;
            m.m00 = m11 / det;
            m.m01 = -m01 / det;
            m.m10 = -m10 / det;
            m.m11 = m00 / det;
            return m;
        }
    }


    /// <summary>Converts between world coordinates and map coordinates.</summary>

    public class CoordinateTransformer {


        /// <summary>Transformation matrix from map coordinates to world coordinates.</summary>
        Matrix2x2 transform;

        /// <summary>Inverse matrix of the matrix above.</summary>
        Matrix2x2 inverse;

        /// <summary>
        /// The longitude and latitude pairs become the first and second columns; the inverse is
        /// computed once, here.
        /// </summary>
        public CoordinateTransformer(float longitudeX, float longitudeY, float latitudeX, float latitudeY) {

            transform.m00 = longitudeX;
            transform.m10 = longitudeY;

            transform.m01 = latitudeX;
            transform.m11 = latitudeY;
            
            inverse = transform.Invert();
        }


        public Vector2 Convert(float x, float y) {
            var x_ = transform.m00 * x + transform.m01 * y;
            var y_ = transform.m10 * x + transform.m11 * y;
            return new Vector2(x_, y_);
        }
        public Vector2 Convert(Point index) {
            return Convert(index.X, index.Y);
        }
        

        /// <summary>
        /// Mathf.RoundToInt rounds halves to the even integer, so a world point exactly between two
        /// tiles lands on the tile with the even index.
        /// </summary>
        public Point ConvertBack(float x, float y) {
            var x_ = inverse.m00 * x + inverse.m01 * y;
            var y_ = inverse.m10 * x + inverse.m11 * y;
            var xx = Mathf.RoundToInt(x_);
            var yy = Mathf.RoundToInt(y_);
            return new Point(xx, yy);
        }

        public Point ConvertBack(Vector2 view) {
            return ConvertBack(view.x, view.y);
        }
    }
}
