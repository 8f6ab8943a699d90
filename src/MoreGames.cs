/*
 * Downloads a JSON list of games and lays out one cube slot per game in a vertical column starting
 * just below the top of the orthographic camera view. Start creates the slot list, then starts
 * FetchMoreGamesList and hides the ad. FetchMoreGamesList waits for the download, parses the
 * "games" array and passes each entry to CreateGameSlot, stopping at maxAds. Each slot gets a
 * GameSlot component, and its FetchBanner coroutine is run from here. Pressing Escape calls
 * GameController.GoBack.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using MiniJSON;

public class MoreGames : MonoBehaviour {
  public string moreGamesJsonUrl;
  public float marginTop;
  public float spaceBetween;
  public float fixedZ;
  public bool allowScroll;
  public Vector3 adScaleToUnitaryCube;
  public Material defaultMaterial;
  public GameObject loadingLabel;
  public int maxAds;

  /// <summary>
  /// Each new slot is positioned relative to the last one in this list.
  /// </summary>
  private List<GameObject> slots;

  void Start() {
    AnalyticsController.trackPageView("kick-a-lot/more-games");

    slots = new List<GameObject>();
    StartCoroutine(FetchMoreGamesList());

    AdMobController.HideAd();
  }

  void OnDisable() {
  }
  
  void Update() {
    if (Input.GetKeyDown (KeyCode.Escape)) { 
      GameController.GoBack();
    }
  }

  IEnumerator FetchMoreGamesList() {
    // The suffix is appended to the public field itself, not to a local copy.
    moreGamesJsonUrl += "/android.json";

    WWW www = new WWW(moreGamesJsonUrl);

    // The timeout adds up Time.deltaTime each frame and stops waiting after 10 seconds, even if
    // the request is still running.
    float elapsedTime = 0f;

    while (! www.isDone) {
      elapsedTime += Time.deltaTime;
      if (elapsedTime >= 10f)  break;
      yield return null;
    }

    // Both a timeout and a request error end the coroutine here, so the loading label stays
    // visible.
    if (! www.isDone || ! String.IsNullOrEmpty(www.error)) {
      Debug.LogError(String.Format("Fail Fetching More Games List!\n{0}", www.error));
      yield break;
    }

    loadingLabel.renderer.enabled = false;

    string response = www.text;
    // A top-level object holding a "games" array of objects is expected; any other shape fails at
    // these casts.
    IDictionary search = (IDictionary)Json.Deserialize(response);
    IList games = (IList)search["games"];

    int counter = 0;

    foreach (IDictionary game in games) {

      Vector3 newPosition;

      // Example: orthographicSize 5 and marginTop 1 put the first slot at y 4; with spaceBetween 2
      // the next slots go to y 2, then 0.
      if (slots.Count == 0) 
        newPosition = new Vector3(0f, Camera.main.orthographicSize - marginTop, fixedZ);
      else {
        Vector3 lastPosition = slots[slots.Count - 1].gameObject.transform.position;
        newPosition = new Vector3(0f, lastPosition.y - spaceBetween, fixedZ);
      }

      GameObject slot = CreateGameSlot(game, newPosition);

      slots.Add(slot);

      counter++;

      // The count is checked after the increment, so maxAds 3 gives three slots; a maxAds of 0 or
      // less never matches, so every game gets a slot.
      if (counter == maxAds)
        break;
    }

  }

  GameObject CreateGameSlot(IDictionary game, Vector3 position) {
    Debug.Log("Game: " + game["name"]);
    Debug.Log("Store URL: " + game["store_url"]);
    Debug.Log("Banner: " + game["banner"]);
    
    GameObject slot = GameObject.CreatePrimitive(PrimitiveType.Cube);
    slot.transform.localScale = adScaleToUnitaryCube;

    slot.AddComponent<GameSlot>();
    GameSlot setup = slot.GetComponent<GameSlot>();

    setup.defaultMaterial = defaultMaterial;

    // The banner coroutine runs on this MoreGames component, not on the new slot.
    StartCoroutine(setup.FetchBanner(game));

    slot.transform.position = position;

    return slot;
  }
}
