using UnityEngine;

// Marks the loading image that LoadingHandler looks up.
public class AdjustGUIOnScreenScript : MonoBehaviour {}
