/*
 * Shows a row of slots under its own transform, cloning Get for each slot already earned and
 * Disable for each remaining one. Callers set getCount and totalCount and then call UpdateData,
 * which clears the children, rebuilds them in order and flags the attached UIGrid to lay them out
 * again.
 */
using UnityEngine;

public class ItemList : MonoBehaviour {
	
	public GameObject Get;
	public GameObject Disable;
	
	[HideInInspector]
	public int getCount = 0;
	[HideInInspector]
	public int totalCount = 0;
	public string childName = "-Jewel";
	
	
	private UIGrid grid;
	
	private int index = 0;

	void Awake(){
		grid = GetComponent<UIGrid> ();
		Reposition ();
	}
	void Update () {
	}
	
	public void UpdateData(){
		Clean();
		for (int i=0; i<totalCount; i++) {
			// With getCount 2 and totalCount 3, slots 0 and 1 clone Get and slot 2 clones Disable.
			bool get = this.getCount > i;
			AddItem(get,false);
		}
		Reposition ();
	}
	
	public void AddItem(bool has){
		AddItem (has,true);
	}
	
	public void AddItem(bool has , bool repositionNow){
		GameObject obj;
		if(has){
			obj = Instantiate(Get) as GameObject;
		}else{ 
			// Without a Disable prefab, unearned slots are skipped and the index does not advance.
			if(Disable == null){
				return;
			}
			obj = Instantiate(Disable) as GameObject;
		}
		
		index ++;
		obj.transform.parent = this.transform;
		obj.name = index.ToString().PadLeft (2, '0') + childName;
		obj.transform.localScale = new Vector3 (1, 1, 1);
		if(repositionNow){
			Reposition();
		}
	}
	//清空所有子项
	public void Clean(){
		while(this.transform.childCount > 0 ){
			Transform child = this.transform.GetChild(0);
			// Detaching first lowers childCount at once, because Destroy only removes the object
			// at the end of the frame; without it this loop would never end.
			child.parent = null;
			Destroy(child.gameObject);
		}
		Reposition ();
		index = 0;
	}
	
	//刷新
	private void Reposition(){
		if(!grid){
			return;
		}
		grid.repositionNow = true;
	}
}
