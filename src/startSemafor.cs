/*
 * Steps a start light through five textures. textures[0] shows at Start; after startSceneSignal
 * starts the coroutine, textures 1 to 4 appear at 3, 4, 5 and 6.3 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class startSemafor : MonoBehaviour
{
    public Texture[] textures;
    
    public virtual void Start()
    {
        // textures needs at least five entries.
        renderer.material.mainTexture = textures[0];
    }
    
    public virtual void Update() {}
    
    public virtual System.Collections.IEnumerator startSemaforCount()
    {
        // These delays count scaled time, so they stall while timeScale is 0.
        yield return new WaitForSeconds(3f);
        renderer.material.mainTexture = textures[1];
        yield return new WaitForSeconds(1f);
        renderer.material.mainTexture = textures[2];
        yield return new WaitForSeconds(1f);
        renderer.material.mainTexture = textures[3];
        yield return new WaitForSeconds(1.3f);
        renderer.material.mainTexture = textures[4];
    }
    
    public virtual void startSceneSignal()
    {
        StartCoroutine(startSemaforCount());
    }
}
