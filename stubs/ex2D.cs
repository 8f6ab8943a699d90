// Stand-in for the ex2D sprite plug-in: sprites, atlases and sprite fonts hold their state; nothing is drawn.
using System;
using UnityEngine;

public class exAtlas {
  public string[] names = new string[0];
  public int GetIndexByName(string name) { return Array.IndexOf(names, name); }
}

public class exSprite : MonoBehaviour {
  public float width, height;
  public exAtlas atlas;
  public int index;
  public Color color;

  public void SetSprite(exAtlas atlas, int index) {
    this.atlas = atlas;
    this.index = index;
  }
}

public class exSpriteFont : MonoBehaviour {
  public string text;
}
