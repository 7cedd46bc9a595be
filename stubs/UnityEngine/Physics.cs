// Stand-in for the Unity engine (namespace UnityEngine): plain box physics, sound sources,
// renderers and assets, with only the members that the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        /// <summary>
        /// Step never applies gravity or angularVelocity, unlike Unity.
        /// </summary>
        public bool useGravity = true;

        // Mass 1: one fixed step of the force.
        public void AddForce(Vector3 force) { velocity += force * Engine.FRAME; }
    }

    public class Collider : Component { }

    // A box about the object's position, narrower than a lane.
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(0.06f, 0.06f, 0.16f);
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> ignoredPairs = new HashSet<(Collider, Collider)>();
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            ignoredPairs.Clear();
            ignoredLayers.Clear();
            touching.Clear();
        }

        public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
        {
            if (ignore) { ignoredPairs.Add((a, b)); ignoredPairs.Add((b, a)); }
            else { ignoredPairs.Remove((a, b)); ignoredPairs.Remove((b, a)); }
        }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) { ignoredLayers.Add((layer1, layer2)); ignoredLayers.Add((layer2, layer1)); }
            else { ignoredLayers.Remove((layer1, layer2)); ignoredLayers.Remove((layer2, layer1)); }
        }

        // Moves every body by its velocity, then tells the scripts of boxes that begin to overlap.
        internal static void Step()
        {
            // Overlapping bodies are never pushed apart. OnTriggerEnter is sent whenever either
            // side lacks a Rigidbody, whereas Unity sends it only when one collider is a trigger.
            List<(BoxCollider box, Rigidbody body)> boxes = Engine.objects.Where(o => o.activeInHierarchy)
                .Select(o => (o.GetComponent<BoxCollider>(), o.rigidbody)).Where(p => p.Item1 != null).ToList();
            foreach ((BoxCollider box, Rigidbody body) in boxes)
                if (body != null && !body.isKinematic) body.transform.position += body.velocity * Engine.FRAME;
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            List<(Collider, Collider)> begun = new List<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    (BoxCollider a, Rigidbody bodyA) = boxes[i];
                    (BoxCollider b, Rigidbody bodyB) = boxes[j];
                    if ((bodyA == null && bodyB == null) || (bodyA != null && bodyB != null && bodyA.isKinematic && bodyB.isKinematic)) continue;
                    if (ignoredPairs.Contains((a, b)) || ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer)) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) begun.Add((a, b));
                }
            }
            touching = now;
            foreach ((Collider a, Collider b) in begun)
            {
                if (a.rigidbody != null && b.rigidbody != null)
                {
                    Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
                    Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
                }
                else
                {
                    Engine.Send(a.gameObject, "OnTriggerEnter", b);
                    Engine.Send(b.gameObject, "OnTriggerEnter", a);
                }
            }
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            // Ignores rotation and scale, both of which Unity applies to a box collider's size.
            Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) * 0.5f;
            return System.Math.Abs(d.x) < s.x && System.Math.Abs(d.y) < s.y && System.Math.Abs(d.z) < s.z;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Renderer : Component
    {
        Material own;
        public Material material { get { return own ?? (own = new Material()); } set { own = value; } }

        internal override Component Clone()
        {
            Renderer copy = (Renderer)base.Clone();
            copy.own = own == null ? null : new Material(own);
            return copy;
        }
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Color color = Color.white;

        public Material() { }
        public Material(Material source)
        {
            color = source.color;
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out Texture t) ? t : null; }
    }

    // A blank placeholder for missing art.
    public class Texture : Object
    {
        public int width = 64, height = 16;
    }

    public class Font : Object { }
}
