// Small working replacements for the engine's sample car classes that the scripts call: the car, its wheel, the named buttons and the mesh combiner.
using System.Collections.Generic;
using UnityEngine;

public class CarController : MonoBehaviour {
	public float maxSteerAngle = 25, maxSpeed = 10;
	public float CurrentSteerAngle { get; private set; }

	// Steer and accel are clamped to -1..1; the car drives along its forward (backwards when accel is negative)
	// and turns by the steer angle for each second it moves at full speed.
	public void Move(float steer, float accel) {
		steer = Mathf.Clamp(steer, -1, 1);
		accel = Mathf.Clamp(accel, -1, 1);
		CurrentSteerAngle = steer * maxSteerAngle;
		transform.rotation = Quaternion.Euler(0, CurrentSteerAngle * accel * Time.deltaTime, 0) * transform.rotation;
		rigidbody.velocity = transform.forward * (accel * maxSpeed);
	}
}

public class Wheel : MonoBehaviour {
	public CarController car;
	public Transform wheelModel;
}

public static class CrossPlatformInput {
	public static bool GetButtonDown(string name) { return Input.GetButtonDown(name); }
}

public class MeshCombineUtility {
	public struct MeshInstance {
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	// One mesh holding each instance's sub-mesh triangles, with its vertices moved by its transform. Strips only
	// change how triangles are packed for drawing, so generateStrips makes no difference here.
	public static Mesh Combine(MeshInstance[] combines, bool generateStrips) {
		var vertices = new List<Vector3>();
		var triangles = new List<int>();
		foreach (var c in combines) {
			int start = vertices.Count;
			foreach (var v in c.mesh.vertices) vertices.Add(c.transform.MultiplyPoint3x4(v));
			foreach (int t in c.mesh.GetTriangles(c.subMeshIndex)) triangles.Add(start + t);
		}
		var mesh = new Mesh { name = "Combined Mesh", vertices = vertices.ToArray() };
		mesh.SetTriangles(triangles.ToArray(), 0);
		return mesh;
	}
}
