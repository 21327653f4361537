/*
 * Fetches a remote JSON config at start and copies each entry of its info list into PlayerPrefs as
 * a name-to-data string pair. Once every entry is stored, isDone is set. HandleData then compares
 * the stored VersionCode with currentVersion to decide whether to show the update dialog.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net;
using UnityEngine;
using System;
using MiniJSON;
using System.IO;

public class JsonServer : Singleton<JsonServer>
{
  public static string VersionCode = "VersionCode";
  public static string contentUpdate4 = null;

  private string versionCode;
  private int currentVersion = 1;
  private int later = 0;
  public static bool isConnected;
  private string name;
  private string data;

  public static bool isDone;
  private int count;
  public string url = "http://config.example/gameadin/info18022019.php";

  void Awake()
  {
    isDone = false;
  }

  public bool isValid(string url)
  {
    try
    {


      HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
      HttpWebResponse response = (HttpWebResponse)request.GetResponse();
      Stream stream = response.GetResponseStream();
      string html = new StreamReader(stream).ReadToEnd();

      return true;
    }
    catch (Exception)
    {

      return false;
    }
  }

  IEnumerator Start()
  {
    WWW www = new WWW(url);
    yield return www;

    if (www.error == null)
    {
      ParserVersion(www.text);
    }
    else
    {
      Debug.Log("ERROR: " + www.error);
    }
  }

  private void ParserVersion(string jsonString)
  {
    var dict = Json.Deserialize(jsonString) as Dictionary<string, object>;

    var listData = dict["info"] as List<object>;

    if (listData != null)
    {
      foreach (var data in listData)
      {
        var dictData = data as Dictionary<string, object>;

        name = dictData["name"] + string.Empty;
        this.data = dictData["data"] + string.Empty;
        PlayerPrefs.SetString(name, this.data);

        count++;
      }
    }

    // For example, an info list of 3 entries leaves count at 3 and sets isDone. If listData is
    // null, isDone stays false and HandleData keeps waiting.
    if (listData != null && count == listData.Count)
    {
      isDone = true;
    }

    StartCoroutine(HandleData());
  }

  IEnumerator HandleData()
  {
    yield return new WaitUntil(() => isDone == true);

    // For example, a stored VersionCode of "2" parses to 2, which is above currentVersion 1, so
    // the dialog shows unless DialogUpdate.isFirstTime is true. Text that is not a number makes
    // Convert.ToInt16 throw.
    if (!DialogUpdate.isFirstTime && currentVersion < Convert.ToInt16(PlayerPrefs.GetString(VersionCode)))
    {
      DialogUpdate.Instance.GetComponent<DialogManager>().ShowDialog();
    }
  }
}
