// Stand-in for the ProCamera2D asset-store package: the camera follows the mean position of its targets.
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2D : MonoBehaviour
    {
        // Each target with its offset.
        public readonly Dictionary<Transform, Vector2> targets = new Dictionary<Transform, Vector2>();

        public void AddCameraTarget(Transform target, float influenceH, float influenceV, float duration, Vector2 offset) => targets[target] = offset;
        public void RemoveCameraTarget(Transform target, float duration) => targets.Remove(target);
        public void RemoveAllCameraTargets() => targets.Clear();
        public void UpdateScreenSize(float size, float duration) => GetComponent<Camera>().orthographicSize = size;

        void LateUpdate()
        {
            if (targets.Count == 0) return;
            var sum = Vector3.zero;
            foreach (var t in targets) sum += t.Key.position + (Vector3)t.Value;
            sum /= targets.Count;
            sum.z = transform.position.z;
            transform.position = sum;
        }
    }
}
