// Stand-in for Unity's input, screen, camera and 2D physics queries, fed by the host's taps.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }

		public Vector2 position { get; set; }
	}

	public static class Input
	{
		private static Touch[] _touches = new Touch[0];
		private static bool _mouseDown;

		public static Vector3 mousePosition { get; private set; }

		public static int touchCount => _touches.Length;

		public static Touch GetTouch(int index) => _touches[index];

		/// <summary>
		/// Only button 0 is ever down in this stub, and only on a tap's Began frame; Unity reports
		/// buttons 0, 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && _mouseDown;

		internal static void Set(Vector3 point, TouchPhase phase)
		{
			mousePosition = point;
			_mouseDown = phase == TouchPhase.Began;
			_touches = new[] { new Touch { phase = phase, position = point } };
		}

		internal static void Clear()
		{
			_mouseDown = false;
			_touches = new Touch[0];
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes here, where Unity's Screen.width and height are read-only properties of the
		/// actual window.
		/// </summary>
		public static int width = 640;
		public static int height = 1136;
	}

	/// <summary>An orthographic camera looking down +z.</summary>
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;

		/// <summary>The enabled camera tagged "MainCamera" in the loaded scene.</summary>
		public static Camera main => (Camera)Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent(typeof(Camera))).FirstOrDefault(c => c != null && ((Camera)c).enabled);

		private Vector2 halfSize => new Vector2(orthographicSize * Screen.width / Screen.height, orthographicSize);

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfSize.x, c.y + (p.y / Screen.height * 2 - 1) * halfSize.y, c.z + p.z);
		}

		/// <summary>
		/// Ignores the camera's rotation and the orthographic flag, unlike Unity, which projects
		/// through the full camera transform.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / halfSize.x + 1) / 2 * Screen.width, ((p.y - c.y) / halfSize.y + 1) / 2 * Screen.height, p.z - c.z);
		}
	}

	public class Collider2D : Behaviour
	{
		/// <summary>Distance along the ray to this collider, 0 when it holds the origin, or -1 for a miss.</summary>
		internal virtual float RayDistance(Vector2 origin, Vector2 direction) => -1;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public Vector2 offset = Vector2.zero;

		/// <summary>
		/// The box never rotates here, unlike Unity's BoxCollider2D, which turns with its
		/// transform.
		/// </summary>
		internal override float RayDistance(Vector2 origin, Vector2 direction)
		{
			Vector3 scale = transform.lossyScale;
			Vector2 center = (Vector2)transform.position + new Vector2(offset.x * scale.x, offset.y * scale.y);
			Vector2 half = new Vector2(Math.Abs(size.x * scale.x) / 2, Math.Abs(size.y * scale.y) / 2);
			float near = 0, far = float.PositiveInfinity;
			float[] o = { origin.x, origin.y }, d = { direction.x, direction.y }, lo = { center.x - half.x, center.y - half.y }, hi = { center.x + half.x, center.y + half.y };
			for (int axis = 0; axis < 2; axis++)
			{
				if (d[axis] == 0)
				{
					if (o[axis] < lo[axis] || o[axis] > hi[axis])
					{
						return -1;
					}
					continue;
				}
				float t1 = (lo[axis] - o[axis]) / d[axis], t2 = (hi[axis] - o[axis]) / d[axis];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }

		public float distance { get; internal set; }

		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D
	{
		private static IEnumerable<(Collider2D collider, float distance)> Hits(Vector2 origin, Vector2 direction)
		{
			return Engine.Active(typeof(Collider2D)).Cast<Collider2D>().Where(c => c.enabled)
				.Select(c => (c, c.RayDistance(origin, direction))).Where(h => h.Item2 >= 0)
				.OrderBy(h => h.Item2).ThenBy(h => h.c.transform.position.z);
		}

		/// <summary>An enabled collider that holds the point, the lowest z first.</summary>
		public static Collider2D OverlapPoint(Vector2 point)
		{
			return Hits(point, Vector2.zero).Select(h => h.collider).FirstOrDefault();
		}

		/// <summary>The first collider along the ray; one that holds the origin is at distance 0, the lowest z first.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			var hit = Hits(origin, direction).FirstOrDefault();
			return new RaycastHit2D { collider = hit.collider, distance = hit.distance };
		}
	}
}
