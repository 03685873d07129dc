/*
 * Checks that a CameraOverlay scales its camera's child quad, after one engine step, so that the
 * quad fills the view at the quad's distance. It covers an orthographic camera and a perspective
 * camera, and checks that a camera with no quad child logs an error instead.
 */
using UnityEngine;
using Xunit;

public class CameraOverlayTests
{
    /// <summary>
    /// Builds a camera with one child named Quad at the given local position and returns the quad,
    /// so the quad's parent is the camera.
    /// </summary>
    static Transform CameraWithQuad(string name, Vector3 quadLocalPosition)
    {
        GameObject cam = new GameObject(name);
        cam.AddComponent<Camera>();
        Transform quad = new GameObject("Quad").transform;
        quad.SetParent(cam.transform);
        quad.localPosition = quadLocalPosition;
        return quad;
    }

    [Fact]
    public void ScalesChildQuadsToFillTheViewOrLogsWithoutQuad()
    {
        EngineHost.Reset();
        Transform orthoQuad = CameraWithQuad("Ortho", new Vector3(0f, 0f, 5f));
        Camera ortho = orthoQuad.parent.GetComponent<Camera>();
        ortho.orthographic = true;
        ortho.orthographicSize = 3f;
        ortho.gameObject.AddComponent<CameraOverlay>();
        Transform perspQuad = CameraWithQuad("Persp", new Vector3(0f, 0f, 10f));
        perspQuad.parent.GetComponent<Camera>().fieldOfView = 60f;
        perspQuad.parent.gameObject.AddComponent<CameraOverlay>();
        new GameObject("Lonely").AddComponent<CameraOverlay>();   // adds its required Camera, has no quad

        EngineHost.Step();

        // An orthographic view is twice orthographicSize tall, so size 3 gives 6; the width is
        // that height times the screen's aspect ratio.
        float ratio = (float)Screen.width / Screen.height;
        Assert.Equal(new Vector3(6f * ratio, 6f, 1f), orthoQuad.localScale);
        // A perspective view's height at distance d is 2·tan(fov/2)·d; with fov 60 and z 10 that
        // is 2 × 0.577 × 10 ≈ 11.55.
        float height = Mathf.Tan(30f * Mathf.Deg2Rad) * 10f * 2f;
        Assert.Equal(new Vector3(height * ratio, height, 1f), perspQuad.localScale);
        Assert.Contains("Camera must have at least one Quad Transform as a child", string.Join("\n", EngineHost.Log));
    }
}
