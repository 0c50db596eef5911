/*
 * Holds a group of coins and applies changes to all of them at once: recolouring in a repeating
 * pattern keyed on each coin's coinSequence, resetting, or moving them to jump positions.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoinPack : MonoBehaviour {
	public List<CoinOne> coinOnce;
	public bool useInPlay;
	public int coinIndex;
	public int coinSequence;

	public void ChangeCoinPackGrade(int grade){
		// With grade 2, even sequences turn yellow and odd ones blue, so 0 is yellow and 1 is
		// blue.
		if(grade == 2){
			foreach(CoinOne co in coinOnce){
				if(co.coinSequence%2 == 0){
					co.GradeChange(CoinColorGrade.Yellow);
				}
				else{
					co.GradeChange(CoinColorGrade.Blue);
				}
			}
		}
		else if(grade == 3){
			foreach(CoinOne co in coinOnce){
				// With grade 3, sequence 4 (4%3=1) is yellow, 5 is red and 6 is blue. Any other
				// grade value changes nothing.
				if(co.coinSequence%3 == 1){
					co.GradeChange(CoinColorGrade.Yellow);
				}
				else if(co.coinSequence%3 == 2){
					co.GradeChange(CoinColorGrade.Red);
				}
				else{
					co.GradeChange(CoinColorGrade.Blue);
				}
			}
		}
	}

	/// <summary>
	/// Sets every coin back to blue and to its stored start position, and clears its magnet mode.
	/// </summary>
	public void returnCoinGrade(){
		foreach(CoinOne co in coinOnce){
			co.GradeChange(CoinColorGrade.Blue);
			co.MovePositionForInit();
		}
	}

	public void jumpPosition(){
		foreach(CoinOne co in coinOnce){
			co.MovePositionForJump();
		}
	}
}
