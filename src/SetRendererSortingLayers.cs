/*
 * At Start, moves this object's particle system renderer to the sorting layer named in the field.
 */
using UnityEngine;

public class SetRendererSortingLayers : MonoBehaviour {

    public string sortingParticlesLayerName;

	void Start () {
        particleSystem.renderer.sortingLayerName = sortingParticlesLayerName;
	}
}
