// Stand-in for the PathCreation (Bezier Path Creator) package: a polyline path through the creator's anchor points.
using System.Collections.Generic;
using UnityEngine;

namespace PathCreation
{
	public enum EndOfPathInstruction { Loop, Reverse, Stop }

	public class PathCreator : MonoBehaviour
	{
		public List<Vector3> points = new List<Vector3>();
		VertexPath cached;

		// Rebuilt whenever the anchor points or the creator's transform have changed.
		public VertexPath path
		{
			get
			{
				var world = new List<Vector3>();
				foreach (var p in points) world.Add(transform.TransformPoint(p));
				if (cached == null || !cached.SameAs(world)) cached = new VertexPath(world);
				return cached;
			}
		}
	}

	public class VertexPath
	{
		readonly List<Vector3> vertices;
		readonly float[] cumulative;
		public readonly float length;

		public VertexPath(List<Vector3> worldPoints)
		{
			vertices = worldPoints;
			cumulative = new float[vertices.Count];
			for (int i = 1; i < vertices.Count; i++) cumulative[i] = cumulative[i - 1] + Vector3.Distance(vertices[i - 1], vertices[i]);
			length = vertices.Count > 0 ? cumulative[vertices.Count - 1] : 0f;
		}

		internal bool SameAs(List<Vector3> other)
		{
			if (other.Count != vertices.Count) return false;
			for (int i = 0; i < other.Count; i++) if (other[i] != vertices[i]) return false;
			return true;
		}

		float Wrap(float d, EndOfPathInstruction e)
		{
			if (length <= 0f) return 0f;
			switch (e)
			{
				case EndOfPathInstruction.Loop: d %= length; return d < 0f ? d + length : d;
				case EndOfPathInstruction.Reverse: d %= 2f * length; if (d < 0f) d += 2f * length; return d > length ? 2f * length - d : d;
				default: return d < 0f ? 0f : d > length ? length : d;
			}
		}

		// The segment holding distance d (wrapped) and the fraction along it.
		int Segment(float d, EndOfPathInstruction e, out float f)
		{
			d = Wrap(d, e);
			int i = 0;
			while (i < vertices.Count - 2 && cumulative[i + 1] < d) i++;
			float seg = cumulative[i + 1] - cumulative[i];
			f = seg > 0f ? (d - cumulative[i]) / seg : 0f;
			return i;
		}

		public Vector3 GetPointAtDistance(float dst, EndOfPathInstruction endOfPathInstruction = EndOfPathInstruction.Loop)
		{
			if (vertices.Count < 2) return vertices.Count == 1 ? vertices[0] : Vector3.zero;
			int i = Segment(dst, endOfPathInstruction, out float f);
			return vertices[i] + (vertices[i + 1] - vertices[i]) * f;
		}

		public Vector3 GetDirectionAtDistance(float dst, EndOfPathInstruction endOfPathInstruction = EndOfPathInstruction.Loop)
		{
			if (vertices.Count < 2) return Vector3.forward;
			int i = Segment(dst, endOfPathInstruction, out _);
			return (vertices[i + 1] - vertices[i]).normalized;
		}

		/// <summary>
		/// Faces along the whole segment's direction and rolls about world up, unlike PathCreation,
		/// which blends vertex tangents and rolls about the path's own normals.
		/// </summary>
		public Quaternion GetRotationAtDistance(float dst, EndOfPathInstruction endOfPathInstruction = EndOfPathInstruction.Loop) =>
			Quaternion.LookRotation(GetDirectionAtDistance(dst, endOfPathInstruction), Vector3.up);
	}
}
