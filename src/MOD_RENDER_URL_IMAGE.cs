/*
 * Start runs as a coroutine: it waits for the download from url, logs and stops on an error, and
 * otherwise loads the image into a texture set as this renderer's main texture.
 */
using System.Collections;
using UnityEngine;

public class MOD_RENDER_URL_IMAGE : MonoBehaviour
{
    private IEnumerator Start()
    {
        Texture2D tex = new Texture2D(4, 4, TextureFormat.DXT1, false);
        using (WWW www = new WWW(url))
        {
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log(www.error);
                yield break;
            }
            www.LoadImageIntoTexture(tex);
            GetComponent<Renderer>().material.mainTexture = tex;
        }
    }
    public string url = "images-assets.nasa.gov/video/GSFC_20141017_MAVEN_m11714_Comet_SidingSpring/GSFC_20141017_MAVEN_m11714_Comet_SidingSpring~orig.mov";
}
