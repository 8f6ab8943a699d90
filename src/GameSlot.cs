using System;
using System.Collections;
using UnityEngine;

public class GameSlot : MonoBehaviour {
  public Material defaultMaterial;

  private string storeUrl;

  /// <summary>
  /// Shows the banner on the slot's own copy of defaultMaterial, or the plain defaultMaterial when
  /// the download fails.
  /// </summary>
  public IEnumerator FetchBanner(IDictionary game) {
    storeUrl = (string)game["store_url"];

    WWW www = new WWW((string)game["banner"]);

    while (! www.isDone)
      yield return null;

    if (String.IsNullOrEmpty(www.error)) {
      Material material = new Material(defaultMaterial);
      material.mainTexture = www.texture;
      renderer.material = material;
    } else {
      renderer.material = defaultMaterial;
    }
  }

  void OnMouseUpAsButton() {
    Application.OpenURL(storeUrl);
  }
}
