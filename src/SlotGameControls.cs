using UnityEngine;

/// <summary>
/// Concrete panel. It only resets the win label when the scene starts.
/// </summary>
public class SlotGameControls : AbstractSlotGameControls {

    // Use this for initialization
    void Start() {
        _Controls.lblWinAmt.text = "0";
    }
}
