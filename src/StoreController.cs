using UnityEngine;

public class StoreController : MonoBehaviour {

  void Start() {
    SelectBalls();
  }

  /// <summary>
  /// An owned ball can be equipped, and its check shows whether it is; a ball not owned can only be
  /// bought.
  /// </summary>
  public void SelectBalls() {
    foreach (BallSlot slot in FindObjectsOfType(typeof(BallSlot))) {
      bool owned = GameController.ownedBalls.Contains(slot.ballId);

      EquipButton equip = slot.GetComponentInChildren<EquipButton>();
      equip.isEnabled = owned;
      equip.renderer.enabled = owned;
      equip.transform.parent.Find("EquipCheck").renderer.enabled = owned && GameController.currentBalls.Contains(slot.ballId);

      BuyBall buy = slot.GetComponentInChildren<BuyBall>();
      buy.isEnabled = !owned;
      buy.renderer.enabled = !owned;
    }
  }
}
