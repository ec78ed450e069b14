/*
 * Builds the level buttons for one chapter under its UIGrid. UpdateLevelList reads the chapter's
 * startLevel and endLevel from LevelData. For each level in that range, endLevel included, it
 * clones the playable prefab with its title and stars filled in once Ego.ReachLevel has reached
 * that level, and the locked prefab otherwise.
 */
using UnityEngine;

public class LevelList : MonoBehaviour {

	public GameObject levelSelectItem; //已经开启的关卡
	public GameObject levelSelectEnabled;//未开启的关卡
	public string starGetName;//获得了星星的贴图名字
	public string starDisabledName;//没有获得星星的贴图名字
	
	private UIGrid grid;

	void Start () {
	
	}

	void Awake(){
		grid = GetComponent<UIGrid> ();
	}

	void Update () {
	
	}
	
	void OnEnable(){
	}
	
	public void UpdateLevelList(int chapter){
		CleanList ();
		int startLevel = int.Parse(LevelData.GetChapterConfig (chapter, "startLevel"));
		int endLevel = int.Parse(LevelData.GetChapterConfig (chapter, "endLevel"));
		int reachLevel = Ego.ReachLevel;
		GameObject obj;
		for (int i=startLevel; i<=endLevel; i++) {
			
			// With reachLevel 4 and a chapter covering levels 1 to 6, levels 1 to 4 are playable
			// and levels 5 and 6 are locked.
			if(reachLevel >= i){
				obj = Instantiate(levelSelectItem) as GameObject;
				RefreshLevelData(obj, i);
			}else{
				obj = Instantiate(levelSelectEnabled) as GameObject;
			}
			obj.transform.parent = this.transform;
			obj.name = i.FixZero(2) + "-LevelItem";
			obj.transform.localScale = new Vector3(1,1,1);
		}
		
		grid.repositionNow = true;
	}

	//更新某个Level Item的关卡
	private void RefreshLevelData(GameObject go , int id){
		LevelSelectItem selectComp = go.GetComponent<LevelSelectItem>();
		selectComp.starGetSpName = starGetName;
		selectComp.starDisabledName = starDisabledName;
		selectComp.level = id;
		LevelVO vo = LevelData.GetLevelData (id);
		// A reached level with no saved record shows zero stars.
		selectComp.starNum = vo != null ? vo.star : 0;
		selectComp.Refresh();
	}
	
	void OnDisable(){
	}
	
	private void CleanList(){
		foreach(Transform child in this.transform){
			Destroy(child.gameObject);
		}
		grid.repositionNow = true;
	}
}
