/*
 * Base board component whose virtual methods are meant to be overridden; here every method either
 * does nothing or returns a neutral default (false, null or 0), so callers must handle those
 * values.
 */
using UnityEngine;
using System.Collections.Generic;
public class IBubbleBoard : MonoBehaviour
{
	public virtual bool isDoneLoading()
	{
		return false;
	}
	public virtual MapData getMapData()
	{
		return null;
	}
	public virtual List<Bubble> getBubbleList()
	{
		return null;
	}
	public virtual void InitBubbleBoard()
	{
		
	}
	public virtual void increaseBubbleType()
	{

	}
	public virtual void AddFlyingBubble(Bubble b)
	{
	}
	public virtual int GetRandomColor()
	{
		return 0;
	}
	public virtual void DropEveryThing()
	{

	}
	public virtual bool MeetAnyBubble(Vector3 pos)
	{
		return false;
	}
}
