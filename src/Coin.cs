using UnityEngine;

/// <summary>
/// A Food whose pickup is reported to the score as a coin.
/// </summary>
public class Coin : Food
{

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
		}

		protected override void SendResult ()
		{
				GUIControl.Score.CollectCoin (gameObject);
		}
}
