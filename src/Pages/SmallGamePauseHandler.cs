using UnityEngine;

// Found beside SmallGameControl by SmallGameResultHandler.
public class SmallGamePauseHandler : MonoBehaviour
{
}
