/*
 * Tracks one level attempt on the in-game HUD: coins and jewels collected, the countdown read from
 * a CountTime, and remaining lives, and turns these into up to three stars. ResetScore starts an
 * attempt by counting the Coin and Jewel components under the scene object named Food, loading the
 * level's time limit and restarting the clock. Pickups since the last checkpoint stay in
 * collectList. SaveByCollect destroys them for good, or ResetByCollect reactivates them and takes
 * back their counts.
 */
using UnityEngine;
using System.Collections;

public class LevelScore : MonoBehaviour {
	public UILabel coinPercent;//金币数量
	public ItemList jewelList;//钻石数量
	public CountTime time;//倒计时
	public GameObject timeUI;//倒计时的ui
	public UILabel timeLabel;//倒计时的时间文本
	public UILabel levelTitle;//关卡标题
	public ItemList healthList;//生命数量
	
	//金币获得动画
	public PlayUITweens coinEffect;
	
	//警告字体颜色
	public Color warnColor = Color.red;
	//收集完毕的颜色
	public Color collectColor = Color.yellow;
	//剩余多少时间变成警示声明色
	public float warnBelowTime = 20;
	
	private int curCoinCount;//当前金币数量
	private int curJewelCount;//当前钻石数量
	
	private int totalCoin ;//总金币数量
	private int totalJewel ;//总钻石数量
	
	private int limitTime;//限制时间
	
	private int curHealth = 0;//当前生命数量
	
	private Color normalTimeColor;//正常时间颜色
	private Color normalCoinColor;//正常金币文本颜色
	
	private ArrayList collectList = new ArrayList();

	void Start () {
		normalTimeColor = timeLabel.color;
		normalCoinColor = coinPercent.color;
	}
	
	//收集到金币
	public void CollectCoin(GameObject go){
		// The pickup is only remembered here; SaveByCollect later destroys it, or ResetByCollect
		// reactivates it and takes back its count.
		collectList.Add (go);
		curCoinCount ++;
		UpdateCoinUI ();
		
		coinEffect.PlayTweens ();
	}
	//收集到钻石
	public void CollectJewel(GameObject go){
		collectList.Add (go);
		curJewelCount ++; 
		UpdateJewelUI ();
	}
	//通过Collect所得到的全部清除,保留棕掉之前所得到的
	public void SaveByCollect(){
		
		int count = collectList.Count;
		for(int i=0; i<count; i++){
			GameObject go = (GameObject)collectList[i];
			Destroy (go);
		}
		collectList.Clear ();
	}

	//通过Collect所得到的全部重置为原始状态
	public void ResetByCollect(){
		bool didCoin = false;
		bool didJewel = false;
		int count = collectList.Count;
		for(int i=0; i<count; i++){
			GameObject go = (GameObject)collectList[i];
			// Coin is checked first, so an object holding both components takes back only a coin.
			if(go.GetComponent<Coin>() != null){
				curCoinCount --;
				didCoin = true;
			}else if(go.GetComponent<Jewel>() != null){
				curJewelCount --;
				didJewel = true;
			}
			go.SetActive(true);
		}
		collectList.Clear ();
		if(didCoin){
			UpdateCoinUI();
		}
		if(didJewel){
			UpdateJewelUI();
		}
	}

	//重置分数
	public void ResetScore(int id){
		collectList.Clear ();
		curCoinCount = 0;
		curJewelCount = 0;
		// Totals are counted from the scene on every reset, so the level's Food object must exist
		// by then; without one both totals are zero.
		totalCoin = TotalCoin;
		totalJewel = TotalJewel;
		
		UpdateCoinUI ();
		UpdateJewelUI ();
		
		UpdateByLevel (id);
		
		time.Reset ();
		time.Play ();
		
		ResetHealth ();

		levelTitle.text = LevelData.GetLevelTitle (id);
	}

	//重置生命
	private void ResetHealth(){
		curHealth = TotalHealth;
		UpdateHealth ();
	}
	
	public void PlayerDead(){
		Freezing ();
		curHealth--;
		UpdateHealth ();
		// With three lives, the first two deaths respawn from the checkpoint after one second, and
		// the third opens the Revive window instead.
		if(curHealth > 0){
			Invoke("Reborn",1);
		}else{
			//弹出结算框
			GUIControl.OpenWindow(WindowState.Revive);
			AdScript.GetInstance().ShowSpot();
			
			
		}
		
		
		
	}
	
	public void Reborn(){
		CancleFreezing ();
		Ego.ReplayFromCheckPoint ();
	}
	
	public void AddHealth(){
		// Lives go back to the full three before the player respawns.
		ResetHealth ();
		Reborn ();
	}
	
	//刷新生命数量
	private void UpdateHealth(){
		healthList.getCount = curHealth;
		healthList.totalCount = TotalHealth;
		healthList.UpdateData ();
	}
	
	//暂停
	public void Freezing(){
		time.Stop ();
	}
	
	//取消暂停
	public void CancleFreezing(){
		time.Play ();
	}
	
	//更新金币显示
	private void UpdateCoinUI(){
		coinPercent.text = CoinPercent;
		// The label turns collectColor only when every coin is taken; a level with zero coins
		// shows 0/0 in that color from the start.
		coinPercent.color = curCoinCount == totalCoin ? collectColor : normalCoinColor;
	}
	
	//更新钻石显示
	private void UpdateJewelUI(){
		jewelList.getCount = curJewelCount;
		jewelList.totalCount = totalJewel;
		jewelList.UpdateData ();
	}
	
	//更新限定时间
	private void UpdateByLevel(int id){
		string curLimitTime = LevelData.GetLevelConfig (id, "time");
		// The time cell must hold an integer, since int.Parse throws otherwise.
		limitTime = int.Parse (curLimitTime);
		time.startTime = 0;
		time.Reset ();
		UpdateTime ();
	}
	
	
	//判断本次消耗时间是否突破限制
	private void CountDown(float time){
		UpdateTime ();
	}
	
	private void UpdateTime(){
		// Remaining seconds are the limit minus whole elapsed seconds; a 90 limit with 75.6
		// elapsed gives 15.
		int t = limitTime - (int)time.CurrentTime;
		if (t > 0) {
			timeUI.SetActive (true);
			timeLabel.text = t.ToString();
			if(t <= warnBelowTime){
				// Inside the warning window the color alternates every second, with even values in
				// warnColor, so the number blinks.
				timeLabel.color = t%2==0 ? warnColor : normalTimeColor;
			}else{
				timeLabel.color = normalTimeColor;
			}
		} else {
			// Once time runs out the countdown display is hidden.
			timeUI.SetActive(false);
		}
	}

	/// <summary>
	/// One star each for all coins, all jewels and finishing within the limit, so the value runs
	/// from 0 to 3.
	/// </summary>
	public int Star{
		get{
			int star = 0;
			if(CoinStarGet){
				star ++;
			}
			if(JewelStarGet){
				star ++;
			}
			if(TimeStarGet){
				star ++;
			}
			return star;
		}
	}
	
	public int TotalHealth
    {
        get
        {
            return 3;
        }
    }

	public int TotalStar{
		get{
			return 3;
		}
	}
	
	//获取本关关卡食物总和
	private int TotalCoin{
		get{
			if(Food){
				Coin[] coins = Food.transform.GetComponentsInChildren<Coin>();
				return coins != null ? coins.Length : 0;
			}
			return 0;
		}
	}
	
	//获取本关关卡食物总和
	private int TotalJewel{
		get{
			if(Food){
				Jewel[] jewels = Food.transform.GetComponentsInChildren<Jewel>();
				return jewels != null ? jewels.Length : 0;
			}
			return 0;
		}
	}
	
	//获得Food的引用
	private GameObject Food{
		get{
			// Looked up by name on every access, so the totals follow whatever Food object the
			// loaded scene has.
			return GameObject.Find("Food");
		}
	}
	
	//获取食物比例
	public string CoinPercent{
		get{
			return  CurCoinCount + "/" + CurTotalCoin;
		}
	}
	
	public int CurCoinCount{
		get{
			return curCoinCount;
		}
	}
	
	public int CurTotalCoin{
		get{
			return totalCoin;
		}
	}
	
	public int CurJewelCount{
		get{
			return curJewelCount;
		}
	}

	public int CurTotalJewel{
		get{
			return totalJewel;
		}
	}	
	
	public int SpendTime{
        get
        {
            return (int)time.CurrentTime;
        }
	}

	public bool CoinStarGet {
		get {
			return CheckCoinStarGet (curCoinCount);
		}
	}
	
	public bool JewelStarGet {
		get {
			return CheckJewelStarGet (curJewelCount);
		}
	}

	public bool TimeStarGet {
		get {
			return CheckTimeStarGet (SpendTime);
		}
	}

	public bool CheckCoinStarGet(int count){
		return count >= totalCoin;
	}
	public bool CheckJewelStarGet(int count){
		return count >= totalJewel;
	}
	public bool CheckTimeStarGet(int time){
		// Finishing exactly at the limit still earns the time star.
		return time <= limitTime;
	}
}
