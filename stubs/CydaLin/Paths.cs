// Stands in for the parts of the CydaLin Paths plug-in that the project does not hold: the path
// (a polyline of world points), its keyframe list type, and MoveAlongPath, which moves its object
// along the path at a set speed in the chosen update step.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CydaLin.Paths
{
    public enum UpdateMode
    {
        Update,
        LateUpdate,
        FixedUpdate,
    }

    public class Path : MonoBehaviour
    {
        [Serializable]
        public class KeyframeList
        {
        }

        public List<Vector3> points = new List<Vector3>();

        public float length
        {
            get
            {
                float sum = 0f;
                for (int i = 1; i < points.Count; i++)
                    sum += Vector3.Distance(points[i - 1], points[i]);
                return sum;
            }
        }

        // The point at a distance from the start; negative distances count back from the end.
        public Vector3 GetPoint(float distance)
        {
            if (points.Count == 0)
                return Vector3.zero;
            float total = length;
            if (total <= 0f)
                return points[0];
            distance %= total;
            if (distance < 0f)
                distance += total;
            for (int i = 1; i < points.Count; i++)
            {
                float segment = Vector3.Distance(points[i - 1], points[i]);
                if (distance <= segment)
                    return Vector3.Lerp(points[i - 1], points[i], segment > 0f ? distance / segment : 0f);
                distance -= segment;
            }
            return points[points.Count - 1];
        }
    }

    public class MoveAlongPath : MonoBehaviour
    {
        public Path path;
        public float speed = 1f;
        // Distance travelled along the path; it grows negative when moving backwards.
        public float distance;
        public bool isFall;
        [SerializeField] protected UpdateMode _updateMode = UpdateMode.Update;

        protected bool isRuntime { get { return path != null; } }

        void Move(float deltaTime)
        {
            distance += (isFall ? -speed : speed) * deltaTime;
            transform.position = path.GetPoint(distance);
        }

        protected virtual void Update()
        {
            if (_updateMode == UpdateMode.Update && isRuntime)
                Move(Time.deltaTime);
        }

        protected virtual void LateUpdate()
        {
            if (_updateMode == UpdateMode.LateUpdate && isRuntime)
                Move(Time.deltaTime);
        }

        protected virtual void FixedUpdate()
        {
            if (_updateMode == UpdateMode.FixedUpdate && isRuntime)
                Move(Time.fixedDeltaTime);
        }
    }
}
