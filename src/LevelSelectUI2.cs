/*
 * A paged level-select screen that shows one chapter's levels at a time and starts on chapter 1
 * each time it is enabled. NextChapter and PreChapter move one chapter. After each move the
 * previous and next buttons are hidden when that neighbour's state is plain NotOpened: either it
 * has no chapter row, or it is neither opened nor has enough stars.
 */
using UnityEngine;

public class LevelSelectUI2 : MonoBehaviour {
	public UILabel curStarNum;
	public LevelList levelList;
	
	public GameObject nextPageBtn;
	public GameObject prePageBtn;
	
	public UILabel chapterTitle;
	
	private int curChapter;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnEnable(){
		
		if (LevelData.IsInit) {
			OnChapterSelect(1);
			UpdateInfo ();
		}
	}
	
	void NextChapter(){
		OnChapterSelect(curChapter+1);
		UpdateInfo ();
	}
	void PreChapter(){
		OnChapterSelect(curChapter-1);
		UpdateInfo ();
	}
	
	private void OnChapterSelect(int chapter){
		curChapter = chapter;
		chapterTitle.text =  LevelData.GetChapterConfig (curChapter, "name");
		levelList.UpdateLevelList (chapter);
	}
	
	private void UpdateInfo(){
		curStarNum.text = LevelData.TotalStar.FixZero (3);
		
		int preState = LevelData.GetChapterState(curChapter-1);
		int nextState = LevelData.GetChapterState(curChapter+1);
		
		UpdateBtnState(preState , prePageBtn);
		UpdateBtnState(nextState , nextPageBtn);
		
		print ("A:" + preState);
		print ("B:" + nextState);
	}
	
	private void UpdateBtnState(int state , GameObject btn){
		// Any other state keeps the button visible, including a chapter that is opened but lacks
		// stars.
		if (state == ChapterState.NotOpened) {
			btn.SetActive(false);
		}else{
			btn.SetActive(true);
		}
	}
}
