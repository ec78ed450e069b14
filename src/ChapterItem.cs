/*
 * Shows one chapter's button state from LevelData. A closed chapter shows the coming-soon object.
 * An open chapter with too few total stars shows the required count. Only an open chapter with
 * enough stars gets an enabled button and can send OnChapterSelect upward.
 */
using UnityEngine;

public class ChapterItem : MonoBehaviour {

	public int chapter;
	public UIImageButton button;
	public GameObject comingsoon;
	public GameObject needStarObject;
	public UILabel needStarLabel;

	private bool isStarEnough;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	void OnEnable(){
		// The state refreshes on each enable, but only once LevelData is initialised.
		if(LevelData.IsInit){
			UpdateState();
		}
	}

	void UpdateState(){
		bool isOpen =  LevelData.GetChapterIsOpen(chapter);
		if(isOpen){
			// The needStar config value must be an integer string, since int.Parse throws
			// otherwise.
			int needStar = int.Parse(LevelData.GetChapterConfig(chapter,"needStar"));
			isStarEnough = LevelData.TotalStar>=needStar;
			needStarObject.SetActive(!isStarEnough);
			if(!isStarEnough){
				needStarLabel.text = needStar.ToString();
			}
		} else {
			needStarObject.SetActive(false);
		}
		button.isEnabled = isOpen && isStarEnough;
		comingsoon.SetActive(!isOpen);
	}

	public void SelectChapter(){
		if(isStarEnough){
			SendMessageUpwards("OnChapterSelect", chapter, SendMessageOptions.DontRequireReceiver);
		}
	}
}
