/*
 * Declares an internal camera behaviour contract whose single method moves a given Unity
 * transform.
 */
using UnityEngine;

namespace Irrelevant.Assets.Scripts.Camera
{
    internal interface ICameraBehaviour
    {
        void Move(UnityEngine.Transform transform);
    }
}
