/*
 * Clicking uses the item stored in DataManager under this button's object name, unless the slot is
 * "none" or the player is already using an item. Each known item calls a shield, revival or boost
 * method on the player, playing the clip when sound is on. The slot's sprite is then hidden, its
 * entry is set to "none", and the store data is saved.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Sound")]
public class ItemUseBtn : MonoBehaviour
{
	/// <summary>
	/// Type of event that will trigger the sound.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}
	
	public AudioClip audioClip;
	public Trigger trigger = Trigger.OnClick;
	public float volume = 1f;
	public float pitch = 1f;
	
	public PlayerControl pc;
	
	public GameObject obj;
	public UISprite sprite;

    void Start()
	{
		// The player is found by tag once, and every later click relies on that reference.
		pc = GameObject.FindGameObjectWithTag("PLAYER").GetComponent<PlayerControl>();
	}
	
	void OnClick()
	{
		if(DataManager.Instance.itemSlotItem[obj.name] != "none" && !pc.usingItem)
		{
			switch(DataManager.Instance.itemSlotItem[obj.name])
			{
			case "5sShield":
				// Shields pass 20 or 30 and boosts pass 15 or 30; PlayerControl decides what these
				// arguments mean.
				pc.UseBarrier(20);
				if(DataManager.Instance.sound)NGUITools.PlaySound(audioClip,volume,pitch);
				break;
			case "10sShield":
				pc.UseBarrier(30);
				if(DataManager.Instance.sound)NGUITools.PlaySound(audioClip,volume,pitch);
				break;
			case "30sRevival":
				pc.UseReinstate();
				if(DataManager.Instance.sound)NGUITools.PlaySound(audioClip,volume,pitch);
				break;
			case "Revival":
				pc.UseReinstateUnlimit();
				if(DataManager.Instance.sound)NGUITools.PlaySound(audioClip,volume,pitch);
				break;
			case "1000mBoost":
				pc.UseBoost(15);
				if(DataManager.Instance.sound)NGUITools.PlaySound(audioClip,volume,pitch);
				break;
			case "2500mBoost":
				pc.UseBoost(30);
				if(DataManager.Instance.sound)NGUITools.PlaySound(audioClip,volume,pitch);
				break;
			}
			// These steps run for any value other than "none", so an unrecognised item name is
			// still cleared and saved without any effect.
			sprite.enabled = false;
			DataManager.Instance.itemSlotItem[obj.name] = "none";
			DataManager.Instance.SaveStoreData();
		}
	}




}
