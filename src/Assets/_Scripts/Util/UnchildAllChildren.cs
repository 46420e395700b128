/*
 * Detaches a transform's children to the scene root, either all of them or only those with an
 * exact name.
 */
using UnityEngine;

public class UnchildAllChildren : MonoBehaviour {
	
	public static void UnchildAll(Transform ownTrans, bool resetScale){
		// Counts down so each GetChild index stays valid after detaching.
		for(int index = ownTrans.childCount - 1; index >= 0; index--){
			Transform child = ownTrans.GetChild(index);
			child.parent = null;
			
			if(resetScale){
				float x = ownTrans.localScale.x * child.localScale.x;
				float y = ownTrans.localScale.y * child.localScale.y;
				child.localScale.Set(x, y, 1);
			}
		}
	}
	
	/// <summary>
	/// Ordinal, case-sensitive name compare; every match is detached, and nothing happens if none
	/// matches.
	/// </summary>
	public static void UnchildSpecific(Transform ownTrans, string name, bool resetScale){
		for(int index = ownTrans.childCount - 1; index >= 0; index--){ //from the end: unchilding shifts the later ones
			Transform child = ownTrans.GetChild(index);
			if(child.name == name){
				child.parent = null;
				if(resetScale){
					float x = ownTrans.localScale.x * child.localScale.x;
					float y = ownTrans.localScale.y * child.localScale.y;
					child.localScale.Set(x, y, 1);
				}
			}
		}
	}
}
