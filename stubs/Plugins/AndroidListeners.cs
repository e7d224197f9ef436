// Stand-in for the Android SDK plug-ins' event listener bases (DianJin, GCM, TNK, Tapjoy Android, Yijifen, Play Games, Google billing): empty components.
using UnityEngine;

public class DianJinAndroidEventListener : MonoBehaviour { }
public class GCMAndroidEventListener : MonoBehaviour { }
public class TNKAndroidEventListener : MonoBehaviour { }
public class TapjoyAndroidEventListener : MonoBehaviour { }
public class YijifenAndroidEventListener : MonoBehaviour { }
public class GPGSEventListener : MonoBehaviour { }
public class GoogleIABEventListener : MonoBehaviour { }
