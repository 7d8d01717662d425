/*
 * Gives each spawned AI car a random paint skin. Start draws skinIndex from 0 to 4, copies the
 * object's name into carName and calls fcChangeCarColor. That method matches the name against six
 * clone names, loads one of five textures from Resources into mainTexture, and assigns it to the
 * materials of kastlRenderer, kapotaRendrer, naraznikPredni, naraznikZadni and, when set, kridlo.
 * carName and skinIndex must both be set before fcChangeCarColor runs, because it reads only these
 * fields. carRenderersToDifuse works on the same objects but is not called from this class.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class AICarManagerTextures : MonoBehaviour
{
	/// <summary>
	/// Only 0 to 4 select a texture; any other value matches no branch and leaves mainTexture as it
	/// was.
	/// </summary>
	public int skinIndex;

	/// <summary>
	/// Holds the instantiated object's name, which Unity suffixes with "(Clone)", so the
	/// comparisons in fcChangeCarColor include that suffix; a renamed object matches nothing.
	/// </summary>
	public string carName;

	public int selectRandom;

	/// <summary>
	/// Stays null, or keeps its Inspector value, when carName matches none of the six models, and
	/// that value is still assigned to every renderer.
	/// </summary>
	public Texture2D mainTexture;

	/// <summary>
	/// Each of these objects must be assigned and carry a Renderer, because both methods
	/// dereference GetComponent&lt;Renderer&gt;() without a check; only kridlo is tested for null.
	/// </summary>
	public GameObject kastlRenderer;

	public GameObject kapotaRendrer;

	public GameObject naraznikPredni;

	public GameObject naraznikZadni;

	public GameObject kridlo;

    public virtual void Start()
    {
        // The integer overload of Random.Range excludes its upper bound, so the result is 0 to 4,
        // one value per skin branch.
        skinIndex = Random.Range(0, 5);
        carName = gameObject.name;
        // Runs after carName is set, because the texture is chosen by name.
        fcChangeCarColor();
    }

    public virtual void carRenderersToDifuse()
	{
		// Reading .material gives this renderer its own material instance, so the shader swap does
		// not touch other objects sharing the asset; Shader.Find returns null if the shader is not
		// included in the build.
		kastlRenderer.GetComponent<Renderer>().material.shader = Shader.Find("Mobile/Diffuse");
		kapotaRendrer.GetComponent<Renderer>().material.shader = Shader.Find("Mobile/Diffuse");
		naraznikPredni.GetComponent<Renderer>().material.shader = Shader.Find("Mobile/Diffuse");
		naraznikZadni.GetComponent<Renderer>().material.shader = Shader.Find("Mobile/Diffuse");

        if (kridlo != null)
            kridlo.GetComponent<Renderer>().material.shader = Shader.Find("Mobile/Diffuse");
	}

	public virtual void Update()
	{
	}

	public virtual void fcChangeCarColor()
    {
        // Releases assets that are no longer referenced, such as textures dropped by earlier skin
        // changes; the call returns an AsyncOperation that is not awaited here.
        Resources.UnloadUnusedAssets();
        // Index n loads file suffix n+2: for example, skinIndex 2 on "205AI(Clone)" loads
        // "cars/rally/205/205_diff4". Resources.Load returns null for a missing path, and the cast
        // passes that null through.
        if (carName == "205AI(Clone)")
        {
            if (skinIndex == 0)
                mainTexture = (Texture2D)Resources.Load("cars/rally/205/205_diff2");
            if (skinIndex == 1)
                mainTexture = (Texture2D)Resources.Load("cars/rally/205/205_diff3");
            if (skinIndex == 2)
                mainTexture = (Texture2D)Resources.Load("cars/rally/205/205_diff4");
            if (skinIndex == 3)
                mainTexture = (Texture2D)Resources.Load("cars/rally/205/205_diff5");
            if (skinIndex == 4)
                mainTexture = (Texture2D)Resources.Load("cars/rally/205/205_diff6");
        }
        if (carName == "TruckAI(Clone)")
        {
            if (skinIndex == 0)
                mainTexture = (Texture2D)Resources.Load("cars/rally/marv/marv_diff2");
            if (skinIndex == 1)
                mainTexture = (Texture2D)Resources.Load("cars/rally/marv/marv_diff3");
            if (skinIndex == 2)
                mainTexture = (Texture2D)Resources.Load("cars/rally/marv/marv_diff4");
            if (skinIndex == 3)
                mainTexture = (Texture2D)Resources.Load("cars/rally/marv/marv_diff5");
            if (skinIndex == 4)
                mainTexture = (Texture2D)Resources.Load("cars/rally/marv/marv_diff6");
        }
        if (carName == "AI_bimer(Clone)")
        {
            if (skinIndex == 0)
                mainTexture = (Texture2D)Resources.Load("cars/rally/bimer/bimer_diff2");
            if (skinIndex == 1)
                mainTexture = (Texture2D)Resources.Load("cars/rally/bimer/bimer_diff3");
            if (skinIndex == 2)
                mainTexture = (Texture2D)Resources.Load("cars/rally/bimer/bimer_diff4");
            if (skinIndex == 3)
                mainTexture = (Texture2D)Resources.Load("cars/rally/bimer/bimer_diff5");
            if (skinIndex == 4)
                mainTexture = (Texture2D)Resources.Load("cars/rally/bimer/bimer_diff6");
        }
        if (carName == "AI_FairLady(Clone)")
        {
            if (skinIndex == 0)
                mainTexture = (Texture2D)Resources.Load("cars/rally/fairlady/fairlady_diff2");
            if (skinIndex == 1)
                mainTexture = (Texture2D)Resources.Load("cars/rally/fairlady/fairlady_diff3");
            if (skinIndex == 2)
                mainTexture = (Texture2D)Resources.Load("cars/rally/fairlady/fairlady_diff4");
            if (skinIndex == 3)
                mainTexture = (Texture2D)Resources.Load("cars/rally/fairlady/fairlady_diff5");
            if (skinIndex == 4)
                mainTexture = (Texture2D)Resources.Load("cars/rally/fairlady/fairlady_diff6");
        }
        // The object name uses "fow" while the folder is "fowr" and the files start with "fowR_";
        // Resources paths must match exactly as written and are given without file extensions.
        if (carName == "AI_fow(Clone)")
        {
            if (skinIndex == 0)
                mainTexture = (Texture2D)Resources.Load("cars/rally/fowr/fowR_diff2");
            if (skinIndex == 1)
                mainTexture = (Texture2D)Resources.Load("cars/rally/fowr/fowR_diff3");
            if (skinIndex == 2)
                mainTexture = (Texture2D)Resources.Load("cars/rally/fowr/fowR_diff4");
            if (skinIndex == 3)
                mainTexture = (Texture2D)Resources.Load("cars/rally/fowr/fowR_diff5");
            if (skinIndex == 4)
                mainTexture = (Texture2D)Resources.Load("cars/rally/fowr/fowR_diff6");
        }
        if (carName == "AI_stix(Clone)")
        {
            if (skinIndex == 0)
                mainTexture = (Texture2D)Resources.Load("cars/rally/stix/stix_diff2");
            if (skinIndex == 1)
                mainTexture = (Texture2D)Resources.Load("cars/rally/stix/stix_diff3");
            if (skinIndex == 2)
                mainTexture = (Texture2D)Resources.Load("cars/rally/stix/stix_diff4");
            if (skinIndex == 3)
                mainTexture = (Texture2D)Resources.Load("cars/rally/stix/stix_diff5");
            if (skinIndex == 4)
                mainTexture = (Texture2D)Resources.Load("cars/rally/stix/stix_diff6");
        }
        // One texture goes to every part; through .material each renderer gets its own instance,
        // so other objects using the same material keep their texture.
        kastlRenderer.GetComponent<Renderer>().material.mainTexture = mainTexture;
        kapotaRendrer.GetComponent<Renderer>().material.mainTexture = mainTexture;
        naraznikPredni.GetComponent<Renderer>().material.mainTexture = mainTexture;
        naraznikZadni.GetComponent<Renderer>().material.mainTexture = mainTexture;

        if (kridlo != null)
            kridlo.GetComponent<Renderer>().material.mainTexture = mainTexture;
    }
}
