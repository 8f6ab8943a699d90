/*
 * A sprite button driven by FingerGestures touch events instead of colliders. A press inside its
 * world-space rectangle shows the pressed image and calls ButtonPressed, and a release still
 * inside calls ButtonReleased, which subclasses override. Start computes the rectangle once;
 * Update recomputes it each frame only when forcePositionUpdate is set. Moving the finger out
 * restores the normal image but keeps the press, so sliding back in and releasing still fires.
 * With triggerOnDown, the release action fires on the down event instead.
 */
using System;
using UnityEngine;

public class RegularButton : MonoBehaviour {
  public string normalImage;
  public string pressedImage;

  public bool triggerOnDown;
  public bool isEnabled;
  public bool scaleOnDown;
  public bool forcePositionUpdate;
  public bool overrideScale;
  public bool isPerspective;
  public float touchCanvasScale;

  public bool restoreColor;

  /// <summary>
  /// Set in Start and restored on finger-up when scaleOnDown is set.
  /// </summary>
  private Vector3 originalScale;
  private bool isPressed;
  /// <summary>
  /// The hit area in world units, centered on the sprite, tested against touches converted through
  /// the main camera.
  /// </summary>
  private Rect rect;

  protected exSprite sprite;

  void Start() {
    AddAudioSource();

    sprite = GetComponent<exSprite>();

    // Get width and height multiplying the scales (since the object is a 2-D plane)
    float width = sprite.width * transform.localScale.y;
    float height = sprite.height * transform.localScale.x;

    // Here the transform scale is ignored: a sprite width of 200 with touchCanvasScale 0.01 gives
    // a width of 2.
    if (overrideScale) {
      width = sprite.width * touchCanvasScale;
      height = sprite.height * touchCanvasScale;
    }

    // Example: a 2 by 1 rectangle centered at (3, 4) spans x from 2 to 4 and y from 3.5 to 4.5.
    rect = new Rect(
      sprite.transform.position.x - width / 2, 
      sprite.transform.position.y - height / 2, 
      width,
      height
    );

    isPressed = false;
    originalScale = transform.localScale;
  } 

  void Update() {
    if (forcePositionUpdate) {
      sprite = GetComponent<exSprite>();

      // Get width and height multiplying the scales (since the object is a 2-D plane)
      float width = sprite.width * transform.localScale.y;
      float height = sprite.height * transform.localScale.x;

      if (overrideScale) {
        width = sprite.width * touchCanvasScale;
        height = sprite.height * touchCanvasScale;
      }

      rect = new Rect(
        sprite.transform.position.x - width / 2, 
        sprite.transform.position.y - height / 2, 
        width,
        height
      );
    }
  }

  /// <summary>
  /// The events are static, so removing the handlers in OnDisable stops disabled or destroyed
  /// buttons from still receiving touches.
  /// </summary>
  void OnEnable() {
    FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
    FingerGestures.OnFingerUp += FingerGestures_OnFingerUp;    
    FingerGestures.OnFingerMove += FingerGestures_OnFingerMove;
  }

  void OnDisable() {
    FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
    FingerGestures.OnFingerUp -= FingerGestures_OnFingerUp;
    FingerGestures.OnFingerMove -= FingerGestures_OnFingerMove;
  }

  void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos) {
    if (!isPressed && isEnabled) {
      Vector2 touchPosition = Camera.main.ScreenToWorldPoint(
        new Vector3(fingerPos.x, fingerPos.y, 0)
      );

      // Just to test collision with 3D world
      if (isPerspective) {
        Debug.Log(gameObject + ":" + PickObject(fingerPos));  
      }

      // Presses outside the rectangle are ignored and leave isPressed false.
      if (rect.Contains(touchPosition)) {
        isPressed = true;

        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(pressedImage));
        ButtonPressed(tag);
        // This plays the AudioSource added by AddAudioSource in Start.
        audio.Play();

        // Optional visual feedback
        if (scaleOnDown) 
          transform.localScale = originalScale * 1.1f;

        // TriggerAction tests the same point again, so it passes, restores the normal image and
        // fires the release right away; the later finger-up then finds isPressed false and only
        // clears it.
        if (triggerOnDown && TriggerAction(fingerPos)) {
          if (restoreColor) 
            GetComponent<exSprite>().color = new Color(255, 255, 255, 255);

          ButtonReleased(tag);
          isPressed = false;
        }
      }
    }

  }

  void FingerGestures_OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown) {
    // A release outside the rectangle restores the scale but does not fire. isPressed is cleared
    // after any finger-up, whichever finger it is.
    if (isPressed && isEnabled) {
      if (scaleOnDown)
        transform.localScale = originalScale;

      if (TriggerAction(fingerPos)) {
        if (restoreColor) 
          GetComponent<exSprite>().color = new Color(255, 255, 255, 255);

        ButtonReleased(tag);
      }
    }

    isPressed = false;
  }

  /// <summary>
  /// The normal image is set only when the point is inside; otherwise the sprite is left as it is.
  /// </summary>
  bool TriggerAction(Vector2 fingerPos) {
    Vector2 touchPosition = Camera.main.ScreenToWorldPoint(
      new Vector3(fingerPos.x, fingerPos.y, 0)
    );

    if (rect.Contains(touchPosition)) {
      sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(normalImage));
      return true;
    }

    return false;
  }

  void FingerGestures_OnFingerMove(int fingerIndex, Vector2 fingerPos) {
    if (isPressed && isEnabled) {

      Vector2 touchPosition = Camera.main.ScreenToWorldPoint ( 
        new Vector3(fingerPos.x, fingerPos.y, 0)
      );

      // Leaving the rectangle only resets the visuals; moving back inside does not show the
      // pressed image again.
      if (! rect.Contains(touchPosition)) {
        if (restoreColor) 
          GetComponent<exSprite>().color = new Color(255, 255, 255, 255);

        if (sprite)
          sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(normalImage));
      }
    }
  }

  public virtual void ButtonPressed(string mTag) {}
  public virtual void ButtonReleased(string mTag) {}

  /// <summary>
  /// Used only for the debug log when isPerspective is set; returns the first collider hit, or
  /// null.
  /// </summary>
  GameObject PickObject(Vector2 screenPos) {
    Ray ray = Camera.main.ScreenPointToRay( new Vector3(screenPos.x, screenPos.y, 0) );

    RaycastHit hitInfo;

    if (Physics.Raycast (ray, out hitInfo)) {
      return hitInfo.collider.gameObject;
    }

    return null;
  }

  void AddAudioSource(){
    AudioClip sound = Resources.Load("Sounds/ButtonSound") as AudioClip; 
    AudioSource playSounds = gameObject.AddComponent<AudioSource>();

    // With playOnAwake off, the sound plays only when a press calls Play.
    playSounds.playOnAwake = false;
    playSounds.clip = sound;        
  }
}
