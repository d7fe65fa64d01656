// Stand-in for the 2D Toolkit UI button (tk2dUIItem): the host taps it, it raises OnDown then OnClickUIItem.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour {

	public event Action OnDown;
	public event Action<tk2dUIItem> OnClickUIItem;

	// Host side: a finger goes down and up on the item; an item that is not shown cannot be tapped.
	public void Tap() {
		if(!gameObject.activeInHierarchy)
			return;
		if(OnDown != null)
			OnDown();
		if(OnClickUIItem != null)
			OnClickUIItem(this);
	}
}
