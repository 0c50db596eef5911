/*
 * Clicking toggles between the credit and option panels, setting the game manager's global state
 * to match whichever panel becomes visible.
 */
using UnityEngine;

public class Credit_Btn : MonoBehaviour {
	public UIPanel CreditPanel;
	public UIPanel OptionPanel;
	public GameManager gm;
	//GameStart와 같은 경우에는 게임상태를 바꿔줌.
	
	void Start () {
		// OnClick writes to gm, so it depends on this lookup having already run in Start.
		gm = GameObject.FindGameObjectWithTag("GAMEMANAGER").GetComponent<GameManager>();
	}
	
	public void OnClick()
	{
		if(CreditPanel.gameObject.activeSelf){
			gm._gState = GlobalState.Option;
			OptionPanel.gameObject.SetActive(true);
			CreditPanel.gameObject.SetActive(false);
		}else{
			gm._gState = GlobalState.Credit;
			CreditPanel.gameObject.SetActive(true);
			OptionPanel.gameObject.SetActive(false);
		}
	}
	
}
