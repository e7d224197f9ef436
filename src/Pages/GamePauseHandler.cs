using UnityEngine;

// Found beside GameControl by GameResultHandler.
public class GamePauseHandler : MonoBehaviour
{
}
