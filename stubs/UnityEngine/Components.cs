// STAND-IN FOR THE UNITY ENGINE: THE BUILT-IN COMPONENTS, ASSETS, CAMERA VIEW AND LINECASTS (UNITY IS NOT ON THESE MACHINES)
// EVERY MESH AND COLLIDER IS A UNIT CUBE ON ITS TRANSFORM'S POSITION, SCALED BY ITS OWN localScale
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		public Material material { get { return shared ?? (shared = new Material()); } set { shared = value; } }
		public Material sharedMaterial { get { return material; } set { shared = value; } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public Transform[] bones;
	}

	public class TrailRenderer : Renderer
	{
		public void Clear() { }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class CharacterController : Collider { }

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		//THE FIRST ENABLED CAMERA ON AN ACTIVE OBJECT TAGGED "MainCamera"
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	//NOTHING IS DRAWN HERE
	public class ParticleSystem : Component
	{
		public void Play() { }
		public void Stop() { }
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	//A CLIP LASTS ONE SECOND HERE
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string last;
		double playedAt;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state)) states[name] = state = new AnimationState();
				return state;
			}
		}
		public void Play(string name)
		{
			last = name;
			playedAt = Time.now;
		}
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public bool IsPlaying(string name) { return last == name && Time.now - playedAt < 1; }
	}

	public class AudioClip : Object
	{
		public float length = 1;	//(HOST) SETTABLE
	}

	//A SOURCE SOUNDS WHILE ITS CLIP (FOR EVER WHEN LOOPED) OR A ONE-SHOT HAS TIME LEFT
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute;
		public bool loop;
		double playEnd, shotEnd;

		public bool isPlaying { get { return Time.now < playEnd || Time.now < shotEnd; } }
		public void Play() { playEnd = clip == null ? 0 : loop ? double.MaxValue : Time.now + clip.length; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { shotEnd = Math.Max(shotEnd, Time.now + clip.length); }
		public void Stop() { playEnd = shotEnd = 0; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset(string name)
		{
			Vector2 offset;
			offsets.TryGetValue(name, out offset);
			return offset;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public BoneWeight[] boneWeights = new BoneWeight[0];
		public Matrix4x4[] bindposes = new Matrix4x4[0];
	}

	public struct BoneWeight
	{
		public float weight0;
		public int boneIndex0;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) { return Linecast(start, end, out hit, -1); }

		//THE NEAREST ENABLED COLLIDER THE SEGMENT ENTERS; ONE THAT HOLDS THE START IS PASSED OVER
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask)
		{
			hit = new RaycastHit();
			Vector3 d = end - start;
			float nearest = float.MaxValue;
			foreach (GameObject g in Engine.objects)
			{
				if (!g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
				foreach (Component c in g.components)
				{
					Collider k = c as Collider;
					if (k == null || !k.enabled || k.bounds.Contains(start)) continue;
					float t = Entry(start, d, k.bounds);
					if (t < nearest)
					{
						nearest = t;
						hit.collider = k;
						hit.distance = t * d.magnitude;
						hit.point = start + d * t;
					}
				}
			}
			return hit.collider != null;
		}

		//WHERE ALONG THE SEGMENT (0 TO 1) IT ENTERS THE BOX, OR MAXVALUE
		static float Entry(Vector3 start, Vector3 d, Bounds box)
		{
			float enter = 0, leave = 1;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (start[i] < box.min[i] || start[i] > box.max[i]) return float.MaxValue;
					continue;
				}
				float t1 = (box.min[i] - start[i]) / d[i], t2 = (box.max[i] - start[i]) / d[i];
				enter = Math.Max(enter, Math.Min(t1, t2));
				leave = Math.Min(leave, Math.Max(t1, t2));
			}
			return enter <= leave ? enter : float.MaxValue;
		}
	}

	public static class GeometryUtility
	{
		//THE SIX PLANES OF A CAMERA'S VIEW, NORMALS INWARD; A FAR PLANE NEARER THAN THE NEAR ONE SEES NOTHING
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			if (camera.farClipPlane < camera.nearClipPlane) return new Plane[] { new Plane(Vector3.zero, -1f) };
			Transform t = camera.transform;
			Vector3 p = t.position, f = t.rotation * Vector3.forward, u = t.rotation * Vector3.up, r = t.rotation * Vector3.right;
			double v = camera.fieldOfView / 2 * Mathf.Deg2Rad, h = Math.Atan(Math.Tan(v) * camera.aspect);
			float cv = (float)Math.Cos(v), sv = (float)Math.Sin(v), ch = (float)Math.Cos(h), sh = (float)Math.Sin(h);
			return new Plane[]
			{
				new Plane(r * ch + f * sh, p), new Plane(-r * ch + f * sh, p),
				new Plane(u * cv + f * sv, p), new Plane(-u * cv + f * sv, p),
				new Plane(f, p + f * camera.nearClipPlane), new Plane(-f, p + f * camera.farClipPlane)
			};
		}

		//FALSE ONLY WHEN THE BOX LIES WHOLLY OUTSIDE ONE PLANE
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			Vector3 e = bounds.extents;
			foreach (Plane plane in planes)
			{
				Vector3 n = plane.normal;
				float reach = Math.Abs(n.x) * e.x + Math.Abs(n.y) * e.y + Math.Abs(n.z) * e.z;
				if (Vector3.Dot(n, bounds.center) + plane.distance + reach < 0) return false;
			}
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
