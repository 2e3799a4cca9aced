/*
 * Wraps an instantiated prefab that has a Sprite component and drives a character's position,
 * depth, facing and animation. The constructor loads the prefab from Resources, instantiates it
 * and caches its Sprite. SetPosition derives depth from y unless a ZPosition override has been
 * set. SetDirection picks one of two animations per character index and mirrors the object
 * horizontally. Dispose raises Disposing, destroys the object and clears IsAlive.
 * OctasAnimationObject turns the vector between two points into one of eight direction values and
 * plays the animation with that index.
 */
using System;
using Solleren.TSS.AssetManager;
using Solleren.TSS.Models;
using UnityEngine;

namespace Solleren.TSS.Views
{
    public class AnimationObject : IDisposable, IAnimationObject
    {
        private GameObject _targetObject;
        protected Sprite _sprite;
        private int _characterIndex;
        private float? zPosition;

        /// <summary>
        /// dispose
        /// </summary>
        public event Action Disposing;


        public AnimationObject(string prefabPath, int characterIndex)
        {
            var prefab = Resources.Load(prefabPath, typeof(GameObject));
            _targetObject = (GameObject)GameObject.Instantiate(prefab);
            _sprite = _targetObject.GetComponent<Sprite>();
            _characterIndex = characterIndex;
            IsAlive = true;
        }


        public float ZPosition
        {
            set
            {
                zPosition = value;
            }
        }

        public bool IsAlive { get; private set; }

        public void SetPosition(float x, float y)
        {
            // Depth follows height: y=100 gives z=-10 and y=0 gives z=-20. Once ZPosition is set,
            // it replaces this value on every later call.
            var z = y/10f - 20;
            if (zPosition.HasValue)
            {
                z = zPosition.Value;
            }
            _targetObject.transform.localPosition = new Vector3(x, y, z);
        }

        /// <summary>
        /// _isUp starts false, so a first call with isUp=false plays nothing. An animation starts
        /// only when the up state flips. Character index k uses animation 2k for up and 2k+1 for
        /// down, so k=3 uses 6 and 7.
        /// </summary>
        bool _isUp = false;
        public void SetDirection(bool isRight,bool isUp)
        {
            if (isUp && !_isUp)
            {
                _sprite.PlayAnim(2 * _characterIndex);
            }
            else if (!isUp && _isUp)
            {
                _sprite.PlayAnim((2 * _characterIndex) + 1);
            }
            _isUp = isUp;

            // Facing right is shown by setting the x scale to -1, and facing left by restoring the
            // normal scale.
            if (isRight)
            {
                _targetObject.transform.localScale = new Vector3(-1,1,1);
            }
            else
            {
                _targetObject.transform.localScale = new Vector3(1,1,1);
            }
        }

        public void Dispose()
        {
            // Handlers run before the object is destroyed, so they can still reach gameObject.
            if (Disposing != null)
            {
                Disposing();
            }
            UnityEngine.GameObject.Destroy(_targetObject);
            IsAlive = false;
        }

        public GameObject gameObject { get { return _targetObject; } }
    }


    public class OctasAnimationObject : AnimationObject
    {
        private const int DirectionNum = 8;

        public OctasAnimationObject(string prefabPath, int characterIndex) : base(prefabPath, characterIndex)
        {

        }

        public void SetDirectionForOctas(Vector2 startPoint, Vector2 endPoint)
        {
            var charaDirectionForOctas = GetCharaDirectionForOctas(startPoint, endPoint);

            _sprite.PlayAnim((int)charaDirectionForOctas);
        }

        // 8方向から対象方向算出
        private CharaDirectionForOctas GetCharaDirectionForOctas(Vector2 startPoint, Vector2 endPoint)
        {
            // Atan2 returns -180..180 degrees. Negative values are shifted into 0..360, so a
            // target straight below, at -90, becomes 270.
            var radian = Mathf.Atan2(endPoint.y - startPoint.y, endPoint.x - startPoint.x);
            var angle = radian * Mathf.Rad2Deg;
            if (angle < 0)
            {
                angle = 360 + angle;
            }
            var direction = CheckCharaDirectionForOctas(angle);
            return direction;
        }

        private CharaDirectionForOctas CheckCharaDirectionForOctas(float angle)
        {
            // Each sector is 45 degrees wide and is shifted by 22.5 so that it is centred on a
            // multiple of 45. Angle 350 gives 372.5, wrapped to 12.5, and 12.5/45 truncates to 0.
            // Angle 270 gives 292.5/45=6.5, which truncates to 6. Because the input is in [0,360),
            // the result is always 0..7.
            var dirAngle = 360f/DirectionNum;
            // オフセット算出
            var offsetAngle = dirAngle / 2;

            // 45*7 ～ 45*0 の8方向
            var checkAngle = (angle + offsetAngle) < 360 ? angle + offsetAngle : angle + offsetAngle - 360;
            var direction = checkAngle / dirAngle;

            // 切り捨てして返す
            return (CharaDirectionForOctas)((int)direction);
        }

        public string AssetName { get; set; }
    }
}
