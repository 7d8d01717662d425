/*
 * Fades the view to or from white or black by placing a tinted cube just in front of this object
 * and stepping the alpha of its material's "_TintColor" each frame. Each fade coroutine builds the
 * cube with CreateCameraCoverPlane, sets the start color, waits one frame, steps alpha until it
 * passes its target, then removes the cube with DestroyCameraCoverPlane. The cookShadersObject
 * field tracks a single cube. Fade-outs fall at 0.25 per second and take about 4 seconds; fade-ins
 * rise at 0.8 per second and take about 1.25 seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class fadeCamera : MonoBehaviour
{
    public Material cookShadersCover;
    private GameObject cookShadersObject;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual GameObject CreateCameraCoverPlane()
    {
        this.cookShadersObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
        // Removes the collider so the cover plays no part in scene physics.
        Destroy(this.cookShadersObject.GetComponent(typeof(BoxCollider)));
        this.cookShadersObject.renderer.material = this.cookShadersCover;
        // Parenting to this transform keeps the cube 1.55 units ahead along local z as the object
        // moves.
        this.cookShadersObject.transform.parent = this.transform;
        this.cookShadersObject.transform.localPosition = Vector3.zero;
        Vector3 position = this.cookShadersObject.transform.localPosition;
        position.z += 1.55f;
        this.cookShadersObject.transform.localPosition = position;
        this.cookShadersObject.transform.localRotation = Quaternion.identity;
        Vector3 eulerAngles = this.cookShadersObject.transform.localEulerAngles;
        // Turns the cube 180 degrees about its local z axis.
        eulerAngles.z += 180f;
        this.cookShadersObject.transform.localEulerAngles = eulerAngles;
        // The final scale is 2.4 by 1.5 by 1.5, wider than it is tall.
        this.cookShadersObject.transform.localScale = Vector3.one * 1.5f;
        Vector3 scale = this.cookShadersObject.transform.localScale;
        scale.x *= 1.6f;
        this.cookShadersObject.transform.localScale = scale;
        return this.cookShadersObject;
    }

    public virtual void DestroyCameraCoverPlane()
    {
        // Removes the cube at once rather than at frame end, and clears the field so repeated
        // calls do nothing.
        if (this.cookShadersObject)
            DestroyImmediate(this.cookShadersObject);
        this.cookShadersObject = null;
    }

    public virtual IEnumerator WhiteOut()
    {
        this.CreateCameraCoverPlane();
        Material material = this.cookShadersObject.renderer.sharedMaterial;
        material.SetColor("_TintColor", new Color(1f, 1f, 1f, 1f));
        // Shows one frame at full cover before fading starts.
        yield return null;
        Color color = new Color(1f, 1f, 1f, 1f);
        // The last step can push alpha just below 0 before the loop ends; at 60 frames per second
        // alpha drops about 0.0042 per frame, so the fade takes about 240 frames.
        while (color.a > 0f)
        {
            color.a = color.a - Time.deltaTime * 0.25f;
            material.SetColor("_TintColor", color);
            yield return null;
        }
        this.DestroyCameraCoverPlane();
    }

    /// <summary>
    /// Uses the same steps and timing as WhiteOut.
    /// </summary>
    public virtual IEnumerator WhiteOutTrackRestart()
    {
        this.CreateCameraCoverPlane();
        Material material = this.cookShadersObject.renderer.sharedMaterial;
        material.SetColor("_TintColor", new Color(1f, 1f, 1f, 1f));
        yield return null;
        Color color = new Color(1f, 1f, 1f, 1f);
        while (color.a > 0f)
        {
            color.a = color.a - Time.deltaTime * 0.25f;
            material.SetColor("_TintColor", color);
            yield return null;
        }
        this.DestroyCameraCoverPlane();
    }

    /// <summary>
    /// Runs the same four-second fade as WhiteOut.
    /// </summary>
    public virtual IEnumerator WhiteOutLong()
    {
        this.CreateCameraCoverPlane();
        Material material = this.cookShadersObject.renderer.sharedMaterial;
        material.SetColor("_TintColor", new Color(1f, 1f, 1f, 1f));
        yield return null;
        Color color = new Color(1f, 1f, 1f, 1f);
        while (color.a > 0f)
        {
            color.a = color.a - Time.deltaTime * 0.25f;
            material.SetColor("_TintColor", color);
            yield return null;
        }
        this.DestroyCameraCoverPlane();
    }

    /// <summary>
    /// Works like WhiteOut but with a black tint.
    /// </summary>
    public virtual IEnumerator BlackOut()
    {
        this.CreateCameraCoverPlane();
        Material material = this.cookShadersObject.renderer.sharedMaterial;
        material.SetColor("_TintColor", new Color(0.0f, 0.0f, 0.0f, 1f));
        yield return null;
        Color color = new Color(0.0f, 0.0f, 0.0f, 1f);
        while (color.a > 0f)
        {
            color.a = color.a - Time.deltaTime * 0.25f;
            material.SetColor("_TintColor", color);
            yield return null;
        }
        this.DestroyCameraCoverPlane();
    }

    public virtual IEnumerator WhiteIn()
    {
        this.CreateCameraCoverPlane();
        Material material = this.cookShadersObject.renderer.sharedMaterial;
        material.SetColor("_TintColor", new Color(1f, 1f, 1f, 0.0f));
        yield return null;
        Color color = new Color(1f, 1f, 1f, 0.0f);
        // Alpha rises 0.8 per second, so the fade takes about 1.25 seconds, and the cube is
        // removed as soon as it is opaque.
        while (color.a < 1f)
        {
            color.a = color.a + Time.deltaTime * 0.8f;
            material.SetColor("_TintColor", color);
            yield return null;
        }
        this.DestroyCameraCoverPlane();
    }

    public virtual IEnumerator WhiteInLong()
    {
        this.CreateCameraCoverPlane();
        Material material = this.cookShadersObject.renderer.sharedMaterial;
        material.SetColor("_TintColor", new Color(1f, 1f, 1f, 0.0f));
        yield return null;
        Color color = new Color(1f, 1f, 1f, 0.0f);
        while (color.a < 1f)
        {
            color.a = color.a + Time.deltaTime * 0.8f;
            material.SetColor("_TintColor", color);
            yield return null;
        }
        // Holds the fully white cover for 4 more seconds before removing it.
        yield return new WaitForSeconds(4f);
        this.DestroyCameraCoverPlane();
    }

    /// <summary>
    /// Works like WhiteIn but with a black tint.
    /// </summary>
    public virtual IEnumerator BlackIn()
    {
        this.CreateCameraCoverPlane();
        Material material = this.cookShadersObject.renderer.sharedMaterial;
        material.SetColor("_TintColor", new Color(0.0f, 0.0f, 0.0f, 0.0f));
        yield return null;
        Color color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
        while (color.a < 1f)
        {
            color.a = color.a + Time.deltaTime * 0.8f;
            material.SetColor("_TintColor", color);
            yield return null;
        }
        this.DestroyCameraCoverPlane();
    }
}
