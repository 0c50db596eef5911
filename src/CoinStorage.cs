/*
 * Keeps two coin counts. collectedCoin is the running total shown in the label. progressiveCoin
 * drives the progress bar and the mark sprite, and EmptyProgressiveCoin clears it. Every addition
 * goes through AccrueCoinStorage, which calls CheckCoinMark to update the mark, pay bonuses and
 * refresh the slider.
 */
using UnityEngine;

public class CoinStorage : MonoBehaviour {
	public UISlider foreground;
	public UISprite coinMark;
	public UILabel coinLabel;
	public HUDText hud;
	public int collectedCoin;
	public int progressiveCoin;
	public PlayerSoundEffector _sound;

	public void AccrueCoinStorage(int addcoin){

		collectedCoin += addcoin;
		progressiveCoin += addcoin;
		coinLabel.text = collectedCoin.ToString();
		CheckCoinMark();

	}

	public void CheckCoinMark(){
		// The mark is picked by whole hundreds, so 250 gives mark2. Below 100, or at 500 and
		// above, the mark is left as it was.
		if(progressiveCoin/100 == 1){
			coinMark.enabled = true;
			coinMark.spriteName = "mark1";
			coinMark.transform.localScale = new Vector3(36,46,1);
		}
		else if(progressiveCoin/100 == 2){
			coinMark.enabled = true;
			coinMark.spriteName = "mark2";
			coinMark.transform.localScale = new Vector3(49,77,1);
		}
		else if(progressiveCoin/100 == 3){
			coinMark.enabled = true;
			coinMark.spriteName = "mark3";
			coinMark.transform.localScale = new Vector3(89,83,1);
		}
		else if(progressiveCoin/100 == 4){
			coinMark.enabled = true;
			// mark4 keeps whatever scale the previous mark set.
			coinMark.spriteName = "mark4";
		}
		// A bonus is paid only when the count lands exactly on a multiple of 100, so 98 plus 3
		// gives none. The bonus moves the count off the multiple, so it is not paid again: 200
		// becomes 220, and 400 or more earns +50.
		if(progressiveCoin != 0 && progressiveCoin%100 ==0){
			_sound.PlayCoinFull();
			if(progressiveCoin/100>3){
				hud.Add("+50",Color.cyan,0.2f);
				collectedCoin += 50;
				progressiveCoin +=50;
				coinLabel.text = collectedCoin.ToString();
			}
			else{
				hud.Add("+20",Color.cyan,0.2f);
				collectedCoin += 20;
				progressiveCoin +=20;
				coinLabel.text = collectedCoin.ToString();
			}

		}
		// The bar shows the fraction of the current hundred, so 220 gives 0.2.
		foreground.sliderValue = (progressiveCoin/100.0f)%1.0f;
	}



	public void EmptyProgressiveCoin(){
		coinMark.enabled = false;
		progressiveCoin = 0;
		foreground.sliderValue = 0.0f;
	}

	public void PickUpCoin(int coinGrade){
		AccrueCoinStorage(coinGrade);
		_sound.PlayCoinGain();
	}

	public void MegaCoin(){
		Debug.Log ("!!!!!");
		_sound.PlayitemGain();
		// Grades outside 1 to 5 add nothing. The later CheckCoinMark call repeats work that
		// AccrueCoinStorage has already done. A bonus from the first call leaves the count off a
		// multiple of 100, so the bonus is not paid twice.
		int megaCoinGrade = DataManager.Instance.powerUpUpgrade["powerUpUpgradeMegaCoin"];
		if(megaCoinGrade == 1){
			AccrueCoinStorage(50);
			hud.Add("+50",Color.cyan,0.2f);
		}
		else if(megaCoinGrade == 2){
			AccrueCoinStorage(75);
			hud.Add("+75",Color.cyan,0.2f);
		}
		else if(megaCoinGrade == 3){
			AccrueCoinStorage(100);
			hud.Add("+100",Color.cyan,0.2f);
		}
		else if(megaCoinGrade == 4){
			AccrueCoinStorage(125);
			hud.Add("+125",Color.cyan,0.2f);
		}
		else if(megaCoinGrade == 5){
			AccrueCoinStorage(150);
			hud.Add("+150",Color.cyan,0.2f);
		}
		CheckCoinMark();
	}
}
