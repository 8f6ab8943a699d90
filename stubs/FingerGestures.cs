// Stand-in for the FingerGestures plug-in: the finger events that the game listens to, raised by the
// host, and the Toolbox base class that ToolboxIntegration.cs builds on.
using System;
using UnityEngine;

public static class FingerGestures {
  public static event Action<int, Vector2> OnFingerDown, OnFingerMove;
  public static event Action<int, Vector2, float> OnFingerUp;

  public static void FingerDown(int fingerIndex, Vector2 fingerPos) { OnFingerDown?.Invoke(fingerIndex, fingerPos); }
  public static void FingerMove(int fingerIndex, Vector2 fingerPos) { OnFingerMove?.Invoke(fingerIndex, fingerPos); }
  public static void FingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown) { OnFingerUp?.Invoke(fingerIndex, fingerPos, timeHeldDown); }
}

public class Message {
  public string methodName;
  public Message(string methodName) { this.methodName = methodName; }
}

public class TBComponent : MonoBehaviour {
  public delegate void EventHandler<T>(T sender) where T : TBComponent;

  public int FingerIndex { get; set; }
  public Vector2 FingerPos { get; set; }

  /// Sends the message to this object, with this component as its argument.
  protected bool Send(Message message) {
    gameObject.SendMessage(message.methodName, this);
    return true;
  }
}
