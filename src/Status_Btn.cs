/*
 * Toggles between the menu panel and a statistics panel and sets the game state to match. Opening
 * the panel fills six labels from DataManager's best and total records.
 */
using UnityEngine;

public class Status_Btn : MonoBehaviour {
	public UIPanel StatusPanel; // State UIPanel
	public UIPanel MenuPanel; // Menu UIPanel
	public UILabel maxDistance;
	public UILabel maxPoint;
	public UILabel maxSoul;
	public UILabel totalGamePlay;
	public UILabel totalDistance;
	public UILabel totalSoul;
	public GameManager gm;

	public BoxCollider coll; // Raycast Checker Collider component
	/// <summary>
	/// Fetches the game manager by tag at start, replacing any Inspector value.
	/// </summary>
	void Start() {
		gm = GameObject.FindGameObjectWithTag ("GAMEMANAGER").GetComponent<GameManager> ();
	}

	public void OnClick () {
		if(StatusPanel.gameObject.activeSelf) {
			StatusPanel.gameObject.SetActive(false);
			MenuPanel.gameObject.SetActive(true);
			gm._gState = GlobalState.Menu;
		} else {
			gm._gState = GlobalState.Stat;

			// Positive values use the grouped custom format, so 1234567 becomes 1,234,567 with the
			// culture's group separator. Zero or less goes through the plain format, because a
			// pattern made only of # digits prints nothing for zero. The five labels below follow
			// the same rule.
			string distance = (DataManager.Instance.maxDistance > 0) ? string.Format("{0:###,###,###,###,###,###,###}",DataManager.Instance.maxDistance) : string.Format("{0}", DataManager.Instance.maxDistance);
			maxDistance.text = distance;

			string score = (DataManager.Instance.maxPoint > 0) ? string.Format("{0:###,###,###,###,###,###,###}",DataManager.Instance.maxPoint) : string.Format("{0}", DataManager.Instance.maxPoint);
			maxPoint.text = score;

			string soul = (DataManager.Instance.maxSoul > 0) ? string.Format("{0:###,###,###,###,###,###,###}",DataManager.Instance.maxSoul) : string.Format("{0}", DataManager.Instance.maxSoul);
			maxSoul.text = soul;

			string gameCount = (DataManager.Instance.totalGamePlay > 0) ? string.Format("{0:###,###,###,###,###,###,###}",DataManager.Instance.totalGamePlay) : string.Format("{0}", DataManager.Instance.totalGamePlay);
			totalGamePlay.text = gameCount;

			string totalDist = (DataManager.Instance.totalDistance > 0) ? string.Format("{0:###,###,###,###,###,###,###}",DataManager.Instance.totalDistance) : string.Format("{0}", DataManager.Instance.totalDistance);
			totalDistance.text = totalDist;

			string totalSouls = (DataManager.Instance.totalSoul > 0) ? string.Format("{0:###,###,###,###,###,###,###}",DataManager.Instance.totalSoul) : string.Format("{0}", DataManager.Instance.totalSoul);
			totalSoul.text = totalSouls;

			// The labels are filled before the panel is shown.
			StatusPanel.gameObject.SetActive(true);
			MenuPanel.gameObject.SetActive(false);
		}
	}

	void eable() {
		coll.enabled = true;
	}
}
