/*
 * Base for checkpoint-tracked objects: Marked registers the object with CheckPointManager once,
 * until Saved or ResetState clears the flag.
 */
using UnityEngine;

//check point -- save & reset 
public class EgoObject : MonoBehaviour {

	protected bool isMarked;

	public virtual void Saved() {
		isMarked = false;
	}

	protected void Marked() {
		if(isMarked){
			return;
		}
		CheckPointManager.getInstance.Add( this );
		isMarked = true;
	}

	public virtual void ResetState() {
		isMarked = false;
	}
}
