/*
 * Unity base component that gives game controllers empty virtual hooks for shots, hits, item
 * pickups and pausing, plus shared pause and teaching-step state.
 */
using UnityEngine;

[System.Serializable]
public class GameControlBase : MonoBehaviour
{
	protected bool isPause = false;
	[HideInInspector]
	public int teachingStep = 19;

	public virtual new void Awake()
	{
		// Any serialized teachingStep value is overwritten here on wake, so subclasses that call
		// base.Awake start at 19.
		teachingStep = 19;
	}
	public virtual void Start()
	{
	}

	public virtual void updateShot()
	{

	}
	
	public virtual void updateHit(bool isHit)
	{

	}
	
	public virtual void hitItem (DropItem _itemType, GameObject gameObject, int money )
	{
	}
	
	public virtual void hitItem (DropItem _itemType, GameObject gameObject )
	{
	}
	
	public virtual void showPauseMenu( bool isShowMenu )
	{
		
	}
	public virtual void Main() {
	}
}
