/*
 * Toolbox components that relay FingerGestures long presses and taps. Each Raise method stores the
 * finger index and position, fires its C# event if it has subscribers, then sends its Message.
 * RaiseTap reacts only when the tap count matches tapCount and returns false otherwise.
 */
using UnityEngine;

// This file is dedicated to the FingerGestures to Toolbox integration. 

[AddComponentMenu( "FingerGestures/Toolbox/LongPress" )]
public class TBLongPress : TBComponent
{
    public Message message = new Message( "OnLongPress" );
	public event EventHandler<TBLongPress> OnLongPress;
	public bool RaiseLongPress (int fingerIndex, Vector2 fingerPos)
	{
		FingerIndex = fingerIndex;
		FingerPos = fingerPos;
		
		if( OnLongPress != null )
            OnLongPress( this );

        Send( message );

        return true;		
	}
}

#region FingerGestures Components

[AddComponentMenu( "FingerGestures/Toolbox/Tap" )]
public class TBTap : TBComponent
{
    public int tapCount = 1;
    public Message message = new Message( "OnTap" );
	
	public event EventHandler<TBTap> OnTap;
	public bool RaiseTap (int fingerIndex, Vector2 fingerPos, int tapCount)
	{
		// E.g. with tapCount 2, a single tap returns false and nothing fires.
		if( tapCount != this.tapCount )
            return false;
		
		FingerIndex = fingerIndex;
		FingerPos = fingerPos;
		
		if( OnTap != null )
            OnTap(this);
		
		Send( message );
		
		return true;		
	}
}

#endregion
