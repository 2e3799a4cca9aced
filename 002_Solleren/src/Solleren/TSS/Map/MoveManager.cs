/*
 * Detects when a tracked value stops changing by keeping its last N samples in a ring buffer.
 * Check adds the current sample and counts the value as moving while any buffered sample differs
 * from it. The stop callback fires only on the call where moving turns false, which happens once
 * the last N samples are all equal. Check is meant to be called once per frame, so N acts as a
 * frame count.
 */
using UnityEngine;

namespace Solleren.TSS.Map {

    /// <summary>Monitors movement on the map. (Currently only the camera is monitored.)</summary>
    class MoveManager<T> {

        const int ThreasholdFrames = 5;

        System.Action<T> _onStop;
        /// <summary>
        /// A struct held in a non-readonly field, so Add changes this stored copy in place; a copy
        /// would share the array but not currentIndex.
        /// </summary>
        CircularBuffer<T> _prevPosition;
        public MoveManager(System.Action<T> onStop, int threasholdFrames, T initialValue) {
            _onStop = onStop;
            _prevPosition = new CircularBuffer<T>(threasholdFrames, initialValue);
        }

        bool _isMoving = false;

        /// <summary>Records the current value and returns whether it is still moving; calls the stop handler when it has stopped.</summary>
        public bool Check(T current) {
            _prevPosition.Add(current);
            var moved = false;
            foreach (var p in _prevPosition.Items)
                if (!p.Equals(current)) {
                    moved = true;
                    break;
                }

            // Fires once, on the first check after movement in which all samples match, and not
            // again until the value has moved.
            if (_isMoving && !moved) {
                _onStop(current);
            }
            _isMoving = moved;
            return _isMoving;
        }
    }

    struct CircularBuffer<T> {

        T[] buf;
        int currentIndex;


        public CircularBuffer(int size, T initValue) {
            // Starting at the last slot makes the first Add write slot 0.
            currentIndex = size - 1;
            buf = new T[size];
            for (var i = 0; i < size; i++) {
                buf[i] = initValue;
            }
        }

        public void Add(T x) {
            currentIndex++;
            if (currentIndex >= buf.Length) {
                currentIndex = 0;
            }
            buf[currentIndex] = x;
        }

        public T Current {
            get {
                return buf[currentIndex];
            }
        }

        /// <summary>All items in the buffer.</summary>
        public System.Collections.Generic.IEnumerable<T> Items {
            get {
                for (var i = currentIndex; i < buf.Length; i++) {
                    yield return buf[i];
                }

                for (var i = 0; i < currentIndex; i++) {
                    yield return buf[i];
                }
            }
        }
    }
}
