// A stand-in for the Unity engine: the built-in components and assets. Nothing is drawn and no
// sound is played; they keep their settings so that they can be read back.
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Behaviour {
		public float orthographicSize = 5;
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue(name, out bool value) && value;
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		// The last clip played with PlayOneShot, for the host to read back.
		public AudioClip lastOneShot;

		public void PlayOneShot (AudioClip clip) {
			lastOneShot = clip;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		bool ownMaterial;

		// On first read the renderer's material becomes its own copy.
		public Material material {
			get {
				if (!ownMaterial) {
					sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Material : Object {
		Dictionary<int, Texture> textures = new Dictionary<int, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material () {
		}

		public Material (Material source) {
			name = source.name;
			textures = new Dictionary<int, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public void SetTexture (int id, Texture texture) {
			textures[id] = texture;
		}

		public Texture GetTexture (int id) {
			return textures.GetValueOrDefault(id);
		}

		public void SetTextureOffset (string property, Vector2 offset) {
			offsets[property] = offset;
		}

		public Vector2 GetTextureOffset (string property) {
			return offsets.GetValueOrDefault(property);
		}
	}

	// Blank placeholders with a name.
	public class Sprite : Object {
		public Sprite (string name) {
			this.name = name;
		}
	}

	public class Texture : Object {
		public Texture (string name) {
			this.name = name;
		}
	}

	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}
}
