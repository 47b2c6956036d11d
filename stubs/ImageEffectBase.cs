// Stand-in for ImageEffectBase of the engine's standard assets: the base of an image effect, which gives
// it its material. No shader is compiled here.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour {
	Material effectMaterial;

	public Material material {
		get {
			if (effectMaterial == null) effectMaterial = new Material();
			return effectMaterial;
		}
	}
}
