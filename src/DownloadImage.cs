/*
 * Downloads an image at start and shows it on the UITexture field. GetImage gives a callback to a
 * coroutine, which waits for the WWW request and then hands the texture to the callback.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.Networking;

public class DownloadImage : MonoBehaviour
{
  public UITexture textureImage;

  private void Start()
  {
    this.GetImage("https://marketingai.admicro.vn/wp-content/uploads/2016/12/Your-Guide-to-Banner-Web-Sizes-Bannersnack-blog.png");
  }

  public void GetImage(string url)
  {
    LoadImgFromURL(url, new Action<Texture2D>(delegate(Texture2D pictureTexture)
    {
      if (pictureTexture != null)
      {
        textureImage.mainTexture = pictureTexture;
      }
        }));
  }
    
  public void LoadImgFromURL(string imgURL, Action<Texture2D> callback)
  {
    StartCoroutine(LoadImgEnumerator(imgURL, callback));
  }

  public static IEnumerator LoadImgEnumerator(string imgURL, Action<Texture2D> callback)
  {
    var www = new WWW(imgURL);

    yield return www;
        
    // On error the callback never runs, so the texture keeps its current image.
    if (www.error != null)
    {
      Debug.LogError(www.error);
      yield break;
    }
    callback(www.texture);
  }
}
