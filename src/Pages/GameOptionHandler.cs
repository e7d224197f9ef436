using UnityEngine;

// The option page over the main menu; [0] closes it and resumes the menu.
public class GameOptionHandler : GamePage
{
	public virtual void setDisplayData( GameObject caller, OptionMode mode ) { setDisplayData(caller); }
}
