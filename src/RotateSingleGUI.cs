using UnityEngine;

// Sits on the result page's next-level label, which restarts it through Start.
public class RotateSingleGUI : MonoBehaviour {
	public void Start() {}
}
