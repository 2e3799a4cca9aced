/*
 * Disposable animation object with a liveness flag, a 2D position and horizontal and vertical
 * facing flags.
 */
using System;

namespace Solleren.TSS.Models
{
    public interface IAnimationObject : IDisposable
    {
        bool IsAlive { get; }
        void SetPosition(float x, float y);
        void SetDirection(bool isRight, bool isUp); 
    }
}
