/*
 * Applies and remembers the player's paint skin for one car model. OnEnable reads the object's
 * name and its saved index from the PlayerPrefs key name+"Dataskin". fcChangeCarColor then loads
 * the matching texture for one of seven models and sets it on the renderer objects. A menu can
 * store a new index with setCarTextureIndex and show it with fcChangeCarColorMenu, and OnDisable
 * writes the index back, so the choice survives deactivation. Names are compared without
 * "(Clone)", and prisoner_gt loads from "Textures/" with its own file names.
 */
using System;
using UnityEngine;

[Serializable]
public class playerManagerTextures : MonoBehaviour
{
	public bool ifInMenu;

	/// <summary>
	/// Only 0 to 4 pick a texture; other values leave mainTexture unchanged but are still saved by
	/// OnDisable.
	/// </summary>
	public int skinIndex;

	/// <summary>
	/// Must equal a bare model name such as "205" or "stiX"; the comparison is case-sensitive, and
	/// a "(Clone)" suffix would match nothing.
	/// </summary>
	public string carName;

	public Texture2D mainTexture;

	public int performanceDegree = 1;

	public GameObject kastlRenderer;

	public GameObject kapotaRendrer;

	public GameObject naraznikPredni;

	public GameObject naraznikZadni;

	/// <summary>
	/// Optional, since both methods skip it when null; the other four objects must be assigned and
	/// have a Renderer.
	/// </summary>
	public GameObject kridloRenderer;

    public virtual void Start()
    {
        // Reads the same per-car key as OnEnable, which runs before Start, so the car keeps its
        // own skin; the shared "skinIndexData" key holds the last skin chosen for any car.
        skinIndex = PlayerPrefs.GetInt(gameObject.name + "Data" + "skin", 0);
        carName = gameObject.name;
        // On the first activation this repeats the load already done in OnEnable, using the same
        // key.
        fcChangeCarColor();
    }

	public virtual void Update()
	{
	}

	/// <summary>
	/// Call after setCarTextureIndex, which does not reload the texture itself.
	/// </summary>
	public virtual void fcChangeCarColorMenu()
	{
		fcChangeCarColor();
	}

	/// <summary>
	/// Stores the index only: the texture is not reloaded, and PlayerPrefs is not written until
	/// OnDisable.
	/// </summary>
	public virtual void setCarTextureIndex(int _index)
	{
		skinIndex = _index;
	}

	public virtual void carRenderersToDifuse()
	{
		// Accessing .material gives each renderer its own instance, so the shader change stays
		// local to this car.
		kastlRenderer.GetComponent<Renderer>().material.shader = Shader.Find("Mobile/Diffuse");
		kapotaRendrer.GetComponent<Renderer>().material.shader = Shader.Find("Mobile/Diffuse");
		naraznikPredni.GetComponent<Renderer>().material.shader = Shader.Find("Mobile/Diffuse");
		naraznikZadni.GetComponent<Renderer>().material.shader = Shader.Find("Mobile/Diffuse");

        if (kridloRenderer != null)
            kridloRenderer.GetComponent<Renderer>().material.shader = Shader.Find("Mobile/Diffuse");
	}

	public virtual void fcChangeCarColor()
    {
        // Frees assets that are no longer referenced, such as textures replaced by earlier
        // previews, before the next load.
        Resources.UnloadUnusedAssets();
        // Index n selects file suffix n+2: for example, skinIndex 0 on "marv" loads
        // "cars/rally/marv/marv_diff2".
        if (carName == "205")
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
        if (carName == "marv")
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
        if (carName == "bimer")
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
        if (carName == "fairlady")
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
        if (carName == "fowR")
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
        if (carName == "stiX")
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
        // This model uses the "Textures/" folder, with no suffix, _b, _g, _r and _y for indices 0
        // to 4.
        if (carName == "prisoner_gt")
        {
            if (skinIndex == 0)
                mainTexture = (Texture2D)Resources.Load("Textures/prisoner_gt_diff");
            if (skinIndex == 1)
                mainTexture = (Texture2D)Resources.Load("Textures/prisoner_gt_diff_b");
            if (skinIndex == 2)
                mainTexture = (Texture2D)Resources.Load("Textures/prisoner_gt_diff_g");
            if (skinIndex == 3)
                mainTexture = (Texture2D)Resources.Load("Textures/prisoner_gt_diff_r");
            if (skinIndex == 4)
                mainTexture = (Texture2D)Resources.Load("Textures/prisoner_gt_diff_y");
        }

        // If carName matched no model, mainTexture keeps its previous value, which is null on a
        // fresh component, and that value is what gets assigned.
        kastlRenderer.GetComponent<Renderer>().material.mainTexture = mainTexture;
        kapotaRendrer.GetComponent<Renderer>().material.mainTexture = mainTexture;
        naraznikPredni.GetComponent<Renderer>().material.mainTexture = mainTexture;
        naraznikZadni.GetComponent<Renderer>().material.mainTexture = mainTexture;

        if (kridloRenderer != null)
            kridloRenderer.GetComponent<Renderer>().material.mainTexture = mainTexture;
    }

    /// <summary>
    /// Unity calls OnEnable before Start and again on every re-activation, so the saved skin is
    /// reapplied each time the car is shown.
    /// </summary>
    public virtual void OnEnable()
    {
        carName = gameObject.name;
        // Each model keeps its own skin under "<name>Dataskin" keys, e.g. "205Dataskin".
        skinIndex = PlayerPrefs.GetInt(carName + "Data" + "skin", 0);
        fcChangeCarColor();
    }

    public virtual void OnDisable()
    {
        // carName comes from OnEnable, so this key matches the one read there; a change made with
        // setCarTextureIndex is saved only when the object is disabled or destroyed.
        PlayerPrefs.SetInt(carName + "Data" + "skin", skinIndex);
    }
}
