/*
 * Zoom camera contract with a target magnification set apart from a direct one, max and min
 * checks, and IsEnd for coroutines that wait on zoom.
 */
namespace Solleren.TSS.CameraBehavior
{
    internal interface IZoomCamera
    {
        void Move();
        void SetTargetMagnification(float magnification);
        void SetMagnification(float magnification);
        bool IsMagnificationMax();
        bool IsMagnificationMin();
        float GetMagnification();
        /// <summary>
        /// ズーム動作を待つコルーチン用
        /// </summary>
        bool IsEnd();
    }
}
