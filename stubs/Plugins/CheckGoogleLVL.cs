// Stand-in for the Google licence check (LVL): nothing asks it here; if it were asked it would refuse (not licensed).
using UnityEngine;

public class CheckGoogleLVL : MonoBehaviour { }
