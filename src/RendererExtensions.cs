/*
 * Renderer helpers: isVisibleFrom tests the bounds against the camera frustum, ignoring occlusion,
 * and the other sets a line renderer's sorting layer.
 */
using UnityEngine;

public static class RendererExtensions
{
    public static bool isVisibleFrom(this Renderer renderer, Camera cam)
    {
        return GeometryUtility.TestPlanesAABB(GeometryUtility.CalculateFrustumPlanes(cam), renderer.bounds);
    }

    public static void setLineRendererSortingLayerName(this LineRenderer lineRend, string layerName)
    {
        lineRend.renderer.sortingLayerName = layerName;
    }
}
