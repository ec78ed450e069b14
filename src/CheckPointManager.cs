/*
 * Lazily created singleton listing the EgoObjects changed since the last checkpoint. Saved commits
 * each one and Reset restores each one, and both then empty the list.
 */
using UnityEngine;
using System.Collections;

public class CheckPointManager {

	private static CheckPointManager instance;

	public ArrayList objectList = new ArrayList();

	public void Add(EgoObject obj){
		objectList.Add(obj);
	}

	public void Saved(){
		int total = objectList.Count;
		for(int i=0; i<total; i++){
			// Entries are cast to EgoObject, so the list must hold only those.
			EgoObject child = (EgoObject)objectList[i];
			child.Saved();
		}
		Clear();
	}

	public void Reset(){
		int total = objectList.Count;
		for(int i=0;i<total; i++){
			EgoObject child = (EgoObject)objectList[i];
			child.ResetState();
		}
		Clear();
	}

	public void Clear(){
		objectList.Clear();
	}

	public static CheckPointManager getInstance{
		get{
			if(instance == null)
			{
				instance = new CheckPointManager();
			}
			return instance;
		}
	}
}
